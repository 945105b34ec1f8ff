using ch.AlraBex.Lantaria.Common.Configuration.Sensors;

namespace Lantaria.Configurators.Common.Views.Sensors;

public class ComposedSensorChainParametersViewModel : SensorChainParametersViewModel
{
    public ComposedSensorChainParametersViewModel(ComposedSensorChain sensorChain)
    {
        SensorChain = sensorChain;
    }

    public ComposedSensorChain SensorChain { get; }
}
