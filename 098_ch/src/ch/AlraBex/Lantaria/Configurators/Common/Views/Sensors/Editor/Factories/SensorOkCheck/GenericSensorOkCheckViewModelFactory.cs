/*
 * Factory for the sensor-OK-check view model used when a sensor chain's check parameters are a
 * GenericSensorOkCheck.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Sensors.Editor.SensorOkChecks;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Sensors.Editor.Factories.SensorOkCheck
{
    public class GenericSensorOkCheckViewModelFactory : ISensorOkCheckViewModelFactory
    {
        #region ISensorOkCheckViewModelFactory Implementation

        /// <summary>
        /// Null parameters yield false.
        /// </summary>
        public bool IsApplicable(ISensorChain sensorChain)
        {
            return sensorChain.SensorOkCheckParameters is GenericSensorOkCheck;
        }

        /// <summary>
        /// Call only after IsApplicable returned true; parameters of another type make the cast
        /// throw InvalidCastException.
        /// </summary>
        public ISensorOkCheckViewModel CreateSensorOkCheckViewModel(ISensorChain sensorChain)
        {
            return new GenericSensorOkCheckViewModel((GenericSensorOkCheck)sensorChain.SensorOkCheckParameters);
        }

        #endregion
    }
}
