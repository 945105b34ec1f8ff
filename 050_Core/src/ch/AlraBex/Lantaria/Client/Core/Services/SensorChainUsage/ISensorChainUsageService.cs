using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;

namespace ch.AlraBex.Lantaria.Client.Core.Services.SensorChainUsage;

public interface ISensorChainUsageService
{
    IEnumerable<IInputChannel> GetSensorChainUsages(ISensorChain sensorChain);
}
