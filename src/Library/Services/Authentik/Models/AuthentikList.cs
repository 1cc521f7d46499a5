/*
 * JSON model of an Authentik list reply: the total count under pagination, plus the raw results.
 */
using System.Text.Json;

namespace Bellemex.Toolbox.Services.Authentik.Models
{
    public sealed class AuthentikList
    {
        public AuthentikPagination? Pagination { get; set; }

        public JsonElement Results { get; set; }

        public sealed class AuthentikPagination
        {
            public int Count { get; set; }
        }
    }
}
