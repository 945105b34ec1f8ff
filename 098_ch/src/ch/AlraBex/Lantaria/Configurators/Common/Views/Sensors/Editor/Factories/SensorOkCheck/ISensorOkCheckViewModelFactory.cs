/*
 * Declares a factory that says whether it applies to a sensor chain, then builds that chain's
 * sensor OK check view model.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Sensors.Editor.SensorOkChecks;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Sensors.Editor.Factories.SensorOkCheck
{
    public interface ISensorOkCheckViewModelFactory
    {
        bool IsApplicable(ISensorChain sensorChain);

        ISensorOkCheckViewModel CreateSensorOkCheckViewModel(ISensorChain sensorChain);
    }
}
