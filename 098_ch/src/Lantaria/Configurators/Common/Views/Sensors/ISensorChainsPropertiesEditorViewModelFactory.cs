/*
 * Declares a factory that says whether it handles a sensor chain, then builds that chain's
 * properties view model.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;

namespace Lantaria.Configurators.Common.Views.Sensors
{
    public interface ISensorChainsPropertiesEditorViewModelFactory
    {
        bool IsApplicable(ISensorChain sensorChain);

        SensorChainPropertiesViewModel CreateSensorChainPropertiesViewModel(ISensorChain sensorChain);

    }
}
