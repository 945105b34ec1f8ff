using ch.AlraBex.Lantaria.Common.Configuration.Sensors;

namespace Lantaria.Configurators.Common.Views.Sensors;

public class GenericTransducerSensorChainParametersViewModel : SensorChainParametersViewModel
{
    public GenericTransducerSensorChainParametersViewModel(GenericTransducerSensorChain sensorChain)
    {
        SensorChain = sensorChain;
    }

    public GenericTransducerSensorChain SensorChain { get; }
}
