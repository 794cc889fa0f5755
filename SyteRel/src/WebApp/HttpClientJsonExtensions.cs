/*
 * A PostJsonAsync shorthand over PostAsJsonAsync with its default serializer options, plus a
 * wrapper holding a response's Data.
 */
using System;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;

namespace SyteRel.WebApp
{
    public static class HttpClientJsonExtensions
    {
        public static Task<HttpResponseMessage> PostJsonAsync(this HttpClient client, Uri uri, object value)
            => client.PostAsJsonAsync(uri, value);
    }

    public class ApiResponse<T>
    {
        public T Data { get; set; }
    }
}
