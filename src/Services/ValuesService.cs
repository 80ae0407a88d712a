/*
 * Fetches a JSON string array from api/{path} on the Web API, sending the token as a Bearer
 * header. A failing status throws HttpRequestException from GetStringAsync.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using NavigationMasterDetail.Models;
using Newtonsoft.Json;

namespace NavigationMasterDetail.Services
{
    public class ValuesService
    {
        public async Task<IEnumerable<string>> GetValuesStart(Token token, string path)
        {
            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token.AccessToken);
                return JsonConvert.DeserializeObject<List<string>>(await client.GetStringAsync(Global.WebApiUrl + "api/" + path));
            }
        }
    }
}
