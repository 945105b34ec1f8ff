/*
 * Picks a sensor-OK-check view model for a sensor chain by asking each registered factory, in list
 * order, whether it applies and letting the first match create the view model.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Sensors.Editor.Factories.SensorOkCheck.ViewModels;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Sensors.Editor.SensorOkChecks;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Sensors.Editor.Factories.SensorOkCheck
{
    public static class SensorOkCheckViewModelFactoryFactory
    {
        #region Fields

        /// <summary>
        /// Order matters: the first factory whose IsApplicable is true wins.
        /// </summary>
        private static readonly List<ISensorOkCheckViewModelFactory> _factories = new()
        {
            new GenericSensorOkCheckViewModelFactory(),
            new Ipc707SilSensorOkCheckViewModelFactory()
        };

        #endregion

        #region Public methods

        public static ISensorOkCheckViewModel InstantiateViewModel(ISensorChain sensorChain)
        {
            // Returns null when no factory applies.
            return _factories.FirstOrDefault(f => f.IsApplicable(sensorChain))?.CreateSensorOkCheckViewModel(sensorChain);
        }

        #endregion
    }
}
