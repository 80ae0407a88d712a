/*
 * Deserialisation target for the Web API's token reply, reading its access_token and userName
 * fields.
 */
using Newtonsoft.Json;

namespace NavigationMasterDetail.Models
{
    public class Token
    {
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        [JsonProperty("userName")]
        public string Username { get; set; }
    }
}
