/*
 * Declares a factory that says whether it handles a sensor chain, then builds that chain's
 * parameters view model.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;

namespace Lantaria.Configurators.Common.Views.Sensors
{
    public interface ISensorChainsParametersEditorViewModelFactory
    {
        bool IsApplicable(ISensorChain sensorChain);

        SensorChainParametersViewModel CreateSensorChainParametersViewModel(ISensorChain sensorChain);
    }
}
