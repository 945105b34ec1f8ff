/*
 * Supplies the current time from a stated kind of source; Stop ends the provider.
 */
namespace ch.AlraBex.Lantaria
{
    public interface ICurrentTimeProvider
    {
        CurrentTimeProviderType CurrentTimeProviderType { get; }
        DateTime CurrentTime { get; }
        void Stop();
    }
}
