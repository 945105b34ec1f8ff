/*
 * Creates the properties editor view model for composed sensor chains of every sensor family,
 * tachometers included; only the parameters factories split chains by family.
 */
using CommonSensorChain = ch.AlraBex.Lantaria.Common.Configuration.Sensors.GenericTransducerSensorChain;

namespace Lantaria.Configurators.Common.Views.Sensors;

public class ComposedSensorChainPropertiesEditorViewModelFactory : ISensorChainsPropertiesEditorViewModelFactory
{
    public SensorChainPropertiesViewModel CreateSensorChainPropertiesViewModel(
        ch.AlraBex.Lantaria.Common.Configuration.Sensors.ISensorChain sensorChain)
    {
        // The hard cast throws InvalidCastException for other chain types, so IsApplicable must
        // return true first.
        return new ComposedSensorChainPropertiesViewModel((ch.AlraBex.Lantaria.Common.Configuration.Sensors.ComposedSensorChain) sensorChain);
    }

    public bool IsApplicable(ch.AlraBex.Lantaria.Common.Configuration.Sensors.ISensorChain sensorChain)
    {
        return sensorChain is ch.AlraBex.Lantaria.Common.Configuration.Sensors.ComposedSensorChain;
    }
}
