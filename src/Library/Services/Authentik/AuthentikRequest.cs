/*
 * Sends a GET to an Authentik API path and reads the JSON reply as TResult; the With calls set
 * kind and parameters before RunAsync builds the URL.
 */
using System.Net;
using System.Net.Http.Json;
using Bellemex.Toolbox.Api;

namespace Bellemex.Toolbox.Services.Authentik
{
    public sealed class AuthentikRequest<TResult>(HttpClient httpClient, string baseUri)
    {
        private readonly ApiRequestParams _params = new();
        private readonly ApiRequestParams _queryParams = new();
        private ApiEndpointType _type;

        public void WithType(ApiEndpointType type)
        {
            this._type = type;
        }

        public void WithParam(string name, string value)
        {
            this._params[name] = value;
        }

        public void WithQueryParam(string name, string value)
        {
            this._queryParams[name] = value;
        }

        public async Task<TResult> RunAsync(CancellationToken cancellationToken = default)
        {
            var uri = baseUri.TrimEnd('/') + "/";
            // The ".id" param only counts when the kind is Access; the default kind is Collection.
            if (this._type == ApiEndpointType.Access && this._params.TryGetValue(".id", out var id))
            {
                uri += id + "/";
            }
            // E.g. q = "a&b" encodes as "q=a%26b"; no params gives an empty string and no "?".
            var query = await new FormUrlEncodedContent(this._queryParams).ReadAsStringAsync(cancellationToken);
            try
            {
                return (await httpClient.GetFromJsonAsync<TResult>(query.Length > 0 ? uri + "?" + query : uri, cancellationToken))!;
            }
            catch (HttpRequestException e) when (e.StatusCode == HttpStatusCode.NotFound)
            {
                // A 404 yields default rather than throwing; other HTTP failures still throw.
                return default!;
            }
        }
    }
}
