/*
 * Fetches one Authentik resource of type T, optionally addressed by an id given at construction.
 * Options gathered through With are copied onto the inner AuthentikRequest as query parameters
 * when RunAsync runs. Exists wraps this same instance and turns its result into a bool.
 */
using Bellemex.Toolbox.Api;

namespace Bellemex.Toolbox.Services.Authentik
{
    public sealed partial class AuthentikRequestSingle<T> : IApiResourceProviderSingle<T>
        where T : IApiResource
    {
        private readonly string? id;
        private readonly ApiRequestParams _params;
        private readonly AuthentikRequest<T> _request;

        public AuthentikRequestSingle(HttpClient httpClient, string baseUri, string? id = null)
        {
            this.id = id;
            this._params = new();
            this._request = new(httpClient, baseUri);
        }


        public Task<T> RunAsync(CancellationToken cancellationToken = default)
        {
            this._request.WithType(ApiEndpointType.Access);
            // With no id, the ".id" parameter is not set on the request.
            if (this.id != null)
            {
                this._request.WithParam(".id", this.id);
            }
            foreach (var p in this._params.ToDictionary())
            {
                this._request.WithQueryParam(p.Key, p.Value);
            }
            return this._request.RunAsync(cancellationToken);
        }
        public IBellemexRunner<T> With(Action<ApiRequestParams> withParams)
        {
            withParams.Invoke(this._params);
            return this;
        }


        public IBellemexRunner<bool> Exists()
        {
            return new ResourceExists(this);
        }
        class ResourceExists(IBellemexRunner<T> runner) : IBellemexRunner<bool>
        {
            public async Task<bool> RunAsync(CancellationToken cancellationToken = default)
            {
                // This awaits the full fetch and returns true for any non-null result. If the
                // fetch throws, the exception reaches the caller instead of becoming false.
                return await runner.RunAsync(cancellationToken) != null;
            }
        }
    }
}
