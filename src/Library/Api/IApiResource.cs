/*
 * Marker interface with no members that constrains provider resource types.
 */
namespace Bellemex.Toolbox.Api
{
    public interface IApiResource
    {
    }
}
