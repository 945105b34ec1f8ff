/*
 * Names where a relay sits; 0 is Unknown, so the default is Unknown.
 */
namespace ch.AlraBex.Lantaria.Vm600.Configuration.Relay
{
    public enum Vm600RelayLocation
    {
        Unknown = 0,
        Ioc4 = 1,
        OcBus = 2,
        RawBus = 3
    }
}
