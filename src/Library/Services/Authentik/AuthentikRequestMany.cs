/*
 * Fetches a collection of Authentik resources as an AuthentikList and can report its pagination
 * count. Options gathered through With are held in _params and copied onto the inner
 * AuthentikRequest as query parameters each time RunAsync runs. With returns this same instance,
 * so With must be called before RunAsync for its options to be sent. Count wraps this instance, so
 * it sends the same request.
 */
using Bellemex.Toolbox.Api;
using Bellemex.Toolbox.Services.Authentik.Models;

namespace Bellemex.Toolbox.Services.Authentik
{
    public sealed partial class AuthentikRequestMany<T> : IApiResourceProviderMany<T, AuthentikList>
        where T : IApiResource
    {
        /// <summary>
        /// Changed only through the callback passed to With.
        /// </summary>
        private readonly ApiRequestParams _params;
        private readonly AuthentikRequest<AuthentikList> _request;

        public AuthentikRequestMany(HttpClient httpClient, string baseUri)
        {
            this._params = new();
            this._request = new(httpClient, baseUri);
        }

        public Task<AuthentikList> RunAsync(CancellationToken cancellationToken = default)
        {
            this._request.WithType(ApiEndpointType.Collection);
            foreach (var p in this._params.ToDictionary())
            {
                this._request.WithQueryParam(p.Key, p.Value);
            }
            return this._request.RunAsync(cancellationToken);
        }

        public IBellemexRunner<AuthentikList> With(Action<ApiRequestParams> withParams)
        {
            withParams.Invoke(this._params);
            return this;
        }


        public IBellemexRunner<int> Count()
        {
            return new ResourceCount(this);
        }

        class ResourceCount(IBellemexRunner<AuthentikList> runner) : IBellemexRunner<int>
        {
            public async Task<int> RunAsync(CancellationToken cancellationToken = default)
            {
                var data = await runner.RunAsync(cancellationToken);

                // A null response, missing pagination, or a count of zero or below yields 0; for
                // example a pagination count of -1 returns 0.
                return data?.Pagination is not null && data.Pagination.Count > 0
                    ? data.Pagination.Count
                    : 0;
            }
        }
    }
}
