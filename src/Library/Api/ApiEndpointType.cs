/*
 * Endpoint kinds; a request of kind Access appends its id to the path.
 */
namespace Bellemex.Toolbox.Api
{
    public enum ApiEndpointType
    {
        Collection,
        Access,
    }
}
