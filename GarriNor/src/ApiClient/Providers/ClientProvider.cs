/*
 * Sends every REST call to a base URL read from configuration, falling back to the application
 * settings, and attaches a bearer token. SendAsync is the single path for all calls. GetAsync
 * builds on it by deserializing a successful JSON body and throwing otherwise, and PostJsonAsync
 * builds on it by serializing the body to JSON. When no token is passed, the stored client
 * configuration is read again on each call, so a token saved after sign-in applies to the next
 * request.
 */
using GarriNor.Data_Access_Layer;
using GarriNor.Properties;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace GarriNor.ApiClient.Providers
{
    public class ClientProvider : IClientProvider
    {
        private readonly IHttpClientFactory httpClientFactory;
        private readonly ILogger logger;
        private readonly string baseUrl;

        public ClientProvider(IHttpClientFactory httpClientFactory, IConfiguration configuration, ILogger logger)
        {
            this.httpClientFactory = httpClientFactory;
            this.logger = logger;
            // The end is trimmed and then one slash is added, so a base ending in "/api" and one
            // ending in "/api/" both become "/api/", and paths are joined without a leading slash.
            // If neither source has a value, TrimEnd throws.
            baseUrl = (configuration["ZalridexAPI"] ?? Settings.Default.ZalridexAPI).TrimEnd('/') + "/";
        }

        /// <summary>
        /// Sends the request with the given token, else with the one stored in ConfSubida.xml.
        /// </summary>
        public async Task<HttpResponseMessage> SendAsync(HttpMethod method, string path, HttpContent content = null, string token = null)
        {
            HttpClient client = httpClientFactory.CreateClient();
            HttpRequestMessage request = new HttpRequestMessage(method, baseUrl + path) { Content = content };
            // An explicit token, such as the temporary one of a second-factor step, wins over the
            // stored one. Only null falls back to the stored AuthToken. An empty token sends no
            // Authorization header.
            token = token ?? new ClientConfigDAL().GetClientConfig().AuthToken;
            if (!string.IsNullOrEmpty(token))
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            HttpResponseMessage response = await client.SendAsync(request);
            // A failure is only logged here. The response goes back untouched, so each caller
            // chooses its own handling.
            if (!response.IsSuccessStatusCode)
                logger.LogWarning("{0} {1}: {2}", method, path, (int)response.StatusCode);
            return response;
        }

        /// <summary>
        /// Throws when the server does not answer with success.
        /// </summary>
        public async Task<T> GetAsync<T>(string path)
        {
            HttpResponseMessage response = await SendAsync(HttpMethod.Get, path);
            string body = await response.Content.ReadAsStringAsync();
            // The body is read before the check so the exception message carries the status code
            // and the server's text, for example "404: " followed by the reply.
            if (!response.IsSuccessStatusCode)
                throw new HttpRequestException((int)response.StatusCode + ": " + body);
            return JsonConvert.DeserializeObject<T>(body);
        }

        public Task<HttpResponseMessage> PostJsonAsync(string path, object body, string token = null)
        {
            // Newtonsoft serializes the body, which is sent as UTF-8 with an application/json
            // content type.
            return SendAsync(HttpMethod.Post, path, new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json"), token);
        }
    }
}
