/*
 * String-to-string map holding either path parameters or query parameters for a request.
 */
namespace Bellemex.Toolbox.Api
{
    public sealed class ApiRequestParams : Dictionary<string, string>
    {
    }
}
