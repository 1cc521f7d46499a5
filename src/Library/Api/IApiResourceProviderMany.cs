/*
 * Runner that yields a list type TList for resources T.
 */
namespace Bellemex.Toolbox.Api
{
    public interface IApiResourceProviderMany<T, TList> : IBellemexRunner<TList>
        where T : IApiResource
    {
    }
}
