/*
 * Runner that yields a single resource of type T when run.
 */
namespace Bellemex.Toolbox.Api
{
    public interface IApiResourceProviderSingle<T> : IBellemexRunner<T>
        where T : IApiResource
    {
    }
}
