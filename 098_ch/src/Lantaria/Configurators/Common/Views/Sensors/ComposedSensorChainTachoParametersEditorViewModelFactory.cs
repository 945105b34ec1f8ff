/*
 * Creates the tachometer parameters editor view model for composed sensor chains of the tachometer
 * family. It is the counterpart of the non-tachometer composed factory.
 */
using System.Diagnostics.CodeAnalysis;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using JetBrains.Annotations;

namespace Lantaria.Configurators.Common.Views.Sensors;
public class ComposedSensorChainTachoParametersEditorViewModelFactory : ISensorChainsParametersEditorViewModelFactory
{
    public SensorChainParametersViewModel CreateSensorChainParametersViewModel(ISensorChain sensorChain)
    {
        // The cast requires a ComposedSensorChain, so callers must check IsApplicable before
        // calling this.
        return new TachoComposedSensorChainParametersViewModel((ComposedSensorChain)sensorChain);
    }

    public bool IsApplicable(ISensorChain sensorChain)
    {
        return sensorChain is ComposedSensorChain && sensorChain.SensorFamily.Equals(SensorFamilies.Tachometers);
    }
}
