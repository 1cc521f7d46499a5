/*
 * Anything producing a T asynchronously, cancellable through the given token.
 */
namespace Bellemex.Toolbox.Api
{
    public interface IBellemexRunner<T>
    {
        Task<T> RunAsync(CancellationToken cancellationToken = default);
    }
}
