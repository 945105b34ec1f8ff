/*
 * Holds fixed numeric codes for the time synchronization transport, mode and delay mechanism, each
 * starting at zero.
 */
namespace ch.AlraBex.Lantaria.Xnp
{
    public enum TimeSynchronizationTransport
    {
        Ethernet = 0,
        Ipv4 = 1
    }

    public enum TimeSynchronizationMode
    {
        Disabled = 0,
        Ntp = 1,
        Ptp = 2,
        Redbox = 3
    }

    public enum TimeSynchronizationDelayMechanism
    {    
        P2P = 0,
        E2E = 1
    }
}
