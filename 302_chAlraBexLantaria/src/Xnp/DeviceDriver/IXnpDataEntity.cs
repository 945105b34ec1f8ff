using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver
{
    public interface IXnpDataEntity : IDataEntity
    {
    }
}
