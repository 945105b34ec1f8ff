using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Xmc.Driver
{
    public interface IEventsReader : IXnpReader<IEventEntityController>, IXnpEventsReader
    {
    }
}
