using ch.AlraBex.Lantaria.Common.Configuration.Sensors;

namespace Lantaria.Configurators.Common.Views.Sensors;

public class GenericTransducerSensorChainPropertiesViewModel : SensorChainPropertiesViewModel
{
    private readonly GenericTransducerSensorChain _sensorChain;

    public GenericTransducerSensorChainPropertiesViewModel(GenericTransducerSensorChain sensorChain)
    {
        _sensorChain = sensorChain;
    }

    public override SensorChain SensorChain => _sensorChain;
}
