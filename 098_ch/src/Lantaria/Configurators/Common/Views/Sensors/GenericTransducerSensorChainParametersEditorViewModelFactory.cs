/*
 * Creates the parameters editor view model for generic transducer sensor chains of any family
 * except tachometers; tachometer chains go to the tacho factory.
 */
using System.Diagnostics.CodeAnalysis;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using JetBrains.Annotations;

namespace Lantaria.Configurators.Common.Views.Sensors;
public class GenericTransducerSensorChainParametersEditorViewModelFactory : ISensorChainsParametersEditorViewModelFactory
{
    public SensorChainParametersViewModel CreateSensorChainParametersViewModel(ISensorChain sensorChain)
    {
        // The cast throws InvalidCastException for other chain types, so IsApplicable must pass
        // first.
        return new GenericTransducerSensorChainParametersViewModel((GenericTransducerSensorChain) sensorChain);
    }

    public bool IsApplicable(ISensorChain sensorChain)
    {
        return sensorChain is GenericTransducerSensorChain && !sensorChain.SensorFamily.Equals(SensorFamilies.Tachometers);
    }
}
