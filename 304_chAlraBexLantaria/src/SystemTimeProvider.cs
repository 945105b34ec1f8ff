/*
 * Reference-time provider that returns the machine's UTC clock; Stop does nothing because it holds
 * nothing to stop.
 */
using System;
namespace ch.AlraBex.Lantaria
{
    public class SystemTimeProvider : ICurrentTimeProvider {
        public CurrentTimeProviderType CurrentTimeProviderType => CurrentTimeProviderType.System;
        public DateTime CurrentTime => DateTime.UtcNow;
        public void Stop() {
            return;
        }
    }
}
