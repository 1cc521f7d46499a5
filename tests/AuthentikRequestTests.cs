/*
 * Tests list, count and single-item requests against an in-memory handler that answers only the
 * listed paths and returns 404 otherwise; misses are expected as zero or false, not exceptions.
 */
#:package xunit.v3@3.2.2
#:project ../src/Library/Library.csproj
#:include ../stubs/AuthentikServer.cs
#:property PublishAot=false
using Bellemex.Toolbox.Api;
using Bellemex.Toolbox.Services.Authentik;
using Bellemex.Toolbox.Stubs;
using Xunit;

namespace Bellemex.Toolbox.Tests
{
    public class AuthentikRequestTests
    {
        private const string Users = "https://auth/users";
        /// <summary>
        /// Keys are path plus encoded query, so only requests built with q = "a&amp;b" or id 7
        /// match.
        /// </summary>
        private readonly HttpClient _client = new(new AuthentikServer("""
            {"/users/?q=a%26b": {"pagination": {"count": 2}, "results": [{}, {}]}, "/users/7/": {}}
            """));

        [Fact]
        public async Task ListsAndCounts()
        {
            var users = new AuthentikRequestMany<User>(this._client, Users);
            users.With(p => p["q"] = "a&b");
            Assert.Equal(2, (await users.RunAsync()).Results.GetArrayLength());
            Assert.Equal(2, await users.Count().RunAsync());
            // Without a query the path is "/users/", which is unanswered; the 404 is expected to
            // count as 0.
            Assert.Equal(0, await new AuthentikRequestMany<User>(this._client, Users).Count().RunAsync());
        }

        [Fact]
        public async Task ReadsOne()
        {
            Assert.NotNull(await new AuthentikRequestSingle<User>(this._client, Users, "7").RunAsync());
            Assert.False(await new AuthentikRequestSingle<User>(this._client, Users, "8").Exists().RunAsync());
        }

        public class User : IApiResource
        {
        }
    }
}
