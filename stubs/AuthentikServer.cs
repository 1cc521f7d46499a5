// A stand-in for an Authentik server: answers the paths in `answers` with their bodies, others with 404.
using System.Net;
using System.Text.Json;

namespace Bellemex.Toolbox.Stubs
{
    public sealed class AuthentikServer(string answers) : HttpMessageHandler
    {
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var found = JsonDocument.Parse(answers).RootElement.TryGetProperty(request.RequestUri!.PathAndQuery, out var body);
            return Task.FromResult(found
                ? new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(body.GetRawText()) }
                : new HttpResponseMessage(HttpStatusCode.NotFound));
        }
    }
}
