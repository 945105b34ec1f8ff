/*
 * Creates the properties editor view model for generic transducer sensor chains. It does not split
 * by sensor family, so tachometer chains are accepted too.
 */
using System.Diagnostics.CodeAnalysis;
using ch.AlraBex.Lantaria.Common.Sensors;
using JetBrains.Annotations;
using CommonSensorChain = ch.AlraBex.Lantaria.Common.Configuration.Sensors.GenericTransducerSensorChain;

namespace Lantaria.Configurators.Common.Views.Sensors;

public class GenericTransducerSensorChainPropertiesEditorViewModelFactory : ISensorChainsPropertiesEditorViewModelFactory
{
    public SensorChainPropertiesViewModel CreateSensorChainPropertiesViewModel(
        ch.AlraBex.Lantaria.Common.Configuration.Sensors.ISensorChain sensorChain)
    {
        return new GenericTransducerSensorChainPropertiesViewModel((CommonSensorChain) sensorChain);
    }

    public bool IsApplicable(ch.AlraBex.Lantaria.Common.Configuration.Sensors.ISensorChain sensorChain)
    {
        // Any GenericTransducerSensorChain matches, whatever its sensor family, which differs from
        // the parameters factories.
        return sensorChain is CommonSensorChain;
    }
}
