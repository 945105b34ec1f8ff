/*
 * Creates the parameters editor view model for composed sensor chains outside the tachometer
 * family. The registry calls IsApplicable first and calls the create method only when it returns
 * true.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Common.Sensors;
using JetBrains.Annotations;

namespace Lantaria.Configurators.Common.Views.Sensors;
public class ComposedSensorChainParametersEditorViewModelFactory : ISensorChainsParametersEditorViewModelFactory
{
    public SensorChainParametersViewModel CreateSensorChainParametersViewModel(ISensorChain sensorChain)
    {
        // The hard cast throws InvalidCastException for any other chain type, so IsApplicable must
        // have passed first.
        return new ComposedSensorChainParametersViewModel((ComposedSensorChain) sensorChain);
    }

    public bool IsApplicable(ISensorChain sensorChain)
    {
        return sensorChain is ComposedSensorChain && !sensorChain.SensorFamily.Equals(SensorFamilies.Tachometers);
    }
}
