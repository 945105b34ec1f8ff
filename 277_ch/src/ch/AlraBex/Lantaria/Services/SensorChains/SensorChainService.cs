/*
 * Exposes the process-wide SensorChainManager singleton through ISensorChainService, so consumers
 * can resolve it from the container. Every method forwards to SensorChainManager.Instance, so the
 * chains live in the manager and not in this class.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ch.AlraBex.Lantaria.Configuration.Utils.SensorChain;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Services.Definitions.SensorChains;

namespace ch.AlraBex.Lantaria.Services.SensorChains;

public class SensorChainService : ISensorChainService
{
    public void AddSensorChain(ISensorChain sensorChain)
    {
        SensorChainManager.Instance.AddSensorChain(sensorChain);
    }

    public void DeleteSensorChain(ISensorChain sensorChain)
    {
        SensorChainManager.Instance.DeleteSensorChain(sensorChain);
    }

    public IList<ISensorChain> GetAllSensorChains()
    {
        return SensorChainManager.Instance.GetAllSensorChains();
    }

    public IEnumerable<ReadOnlyObservableCollection<ISensorChain>> GetObservableSensorChains()
    {
        // A new array is built on each call; it holds the manager's system chains first, then its
        // user chains.
        return new[] {SensorChainManager.Instance.SystemSensorChains, SensorChainManager.Instance.UserSensorChains};
    }
}
