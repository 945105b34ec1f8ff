/*
 * Factory for the sensor-OK-check view model used when a sensor chain's check parameters are an
 * Ipc707SilSensorOkCheck.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Sensors.Editor.SensorOkChecks;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Sensors.Editor.Factories.SensorOkCheck.ViewModels
{
    public class Ipc707SilSensorOkCheckViewModelFactory : ISensorOkCheckViewModelFactory
    {
        #region ISensorOkCheckViewModelFactory Implementation

        /// <summary>
        /// Null parameters yield false.
        /// </summary>
        public bool IsApplicable(ISensorChain sensorChain)
        {
            return sensorChain.SensorOkCheckParameters is Ipc707SilSensorOkCheck;
        }

        /// <summary>
        /// Call only after IsApplicable returned true; parameters of another type make the cast
        /// throw InvalidCastException.
        /// </summary>
        public ISensorOkCheckViewModel CreateSensorOkCheckViewModel(ISensorChain sensorChain)
        {
            return new Ipc707SilSensorOkCheckViewModel((Ipc707SilSensorOkCheck) sensorChain.SensorOkCheckParameters);
        }

        #endregion
    }
}
