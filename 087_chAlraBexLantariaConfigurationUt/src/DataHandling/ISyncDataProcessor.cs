using JetBrains.Annotations;

namespace ch.AlraBex.Lantaria.Configuration.Utils.DataHandling
{
    [PublicAPI]
    public interface ISyncDataProcessor : IDataConsumer, IDataConsumerController, IDataHandler
    {
    }
}
