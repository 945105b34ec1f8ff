/*
 * The source of current time: the local system clock or NTP.
 */
namespace ch.AlraBex.Lantaria
{
    public enum CurrentTimeProviderType
    {
        System = 0,
        Ntp = 1
    }
}
