using System.Collections.Generic;
using System.Collections.ObjectModel;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;

namespace ch.AlraBex.Lantaria.Services.Definitions.SensorChains
{
    public interface ISensorChainService
    {
        void AddSensorChain(ISensorChain sensorChain);

        void DeleteSensorChain(ISensorChain sensorChain);

        IList<ISensorChain> GetAllSensorChains();

        IEnumerable<ReadOnlyObservableCollection<ISensorChain>> GetObservableSensorChains();
    }
}
