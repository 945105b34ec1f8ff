/*
 * Creates the tachometer parameters editor view model for generic transducer sensor chains of the
 * tachometer family, so non-tachometer chains go elsewhere.
 */
using System.Diagnostics.CodeAnalysis;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using JetBrains.Annotations;

namespace Lantaria.Configurators.Common.Views.Sensors;
public class GenericTransducerSensorChainTachoParametersEditorViewModelFactory : ISensorChainsParametersEditorViewModelFactory
{
    public SensorChainParametersViewModel CreateSensorChainParametersViewModel(ISensorChain sensorChain)
    {
        // The cast requires a GenericTransducerSensorChain, so IsApplicable must be checked first.
        return new TachoGenericTransducerSensorChainParametersViewModel((GenericTransducerSensorChain)sensorChain);
    }

    public bool IsApplicable(ISensorChain sensorChain)
    {
        return sensorChain is GenericTransducerSensorChain && sensorChain.SensorFamily.Equals(SensorFamilies.Tachometers);
    }
}
