/*
 * Signs a user in with the OAuth password grant: it posts the name and password as a form to the
 * Token endpoint and deserialises the reply into a Token. Each call makes and disposes its own
 * HttpClient.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using NavigationMasterDetail.Models;
using Newtonsoft.Json;

namespace NavigationMasterDetail.Services
{
    public class LoginService
    {
        public async Task<Token> Login(string username, string password)
        {
            var form = new FormUrlEncodedContent(new Dictionary<string, string>
            {
                ["grant_type"] = "password",
                ["username"] = username,
                ["password"] = password
            });
            using (var client = new HttpClient())
            {
                var response = await client.PostAsync(Global.WebApiUrl + "Token", form);
                // A 400 reply, which the password grant uses for a refused sign-in, becomes
                // UnauthorizedAccessException; any other failing status throws
                // HttpRequestException from EnsureSuccessStatusCode.
                if (response.StatusCode == HttpStatusCode.BadRequest)
                    throw new UnauthorizedAccessException();
                response.EnsureSuccessStatusCode();
                return JsonConvert.DeserializeObject<Token>(await response.Content.ReadAsStringAsync());
            }
        }
    }
}
