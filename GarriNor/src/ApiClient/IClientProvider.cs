using System.Net.Http;
using System.Threading.Tasks;

namespace GarriNor.ApiClient
{
    /// <summary>
    /// The HTTP client to the REST API: every request carries the stored token.
    /// </summary>
    public interface IClientProvider
    {
        Task<HttpResponseMessage> SendAsync(HttpMethod method, string path, HttpContent content = null, string token = null);
        Task<T> GetAsync<T>(string path);
        Task<HttpResponseMessage> PostJsonAsync(string path, object body, string token = null);
    }
}
