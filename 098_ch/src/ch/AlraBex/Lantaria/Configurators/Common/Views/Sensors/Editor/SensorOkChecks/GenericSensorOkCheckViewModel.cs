/*
 * View model for a generic sensor OK check: it keeps the typed check for bindings and exposes a
 * command that resets the check's default limits for the sensor chain taken from the base class.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Wpf.Structure;
using Prism.Commands;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Sensors.Editor.SensorOkChecks
{
    public sealed class GenericSensorOkCheckViewModel : SensorOkCheckViewModelBase
    {
        #region Public properties

        public GenericSensorOkCheck SensorOkCheck { get; }

        public override DelegateCommand ResetDefaultLimitsCommand { get; }

        #endregion

        #region Constructors

        public GenericSensorOkCheckViewModel(GenericSensorOkCheck sensorOkCheck) : base(sensorOkCheck)
        {
            this.SensorOkCheck = sensorOkCheck;
            this.ResetDefaultLimitsCommand = new DelegateCommand(this.HandleResetDefaultLimits);
        }

        #endregion

        #region Event handling methods

        /// <summary>
        /// SensorChain comes from the check itself through the base, so the reset uses the chain
        /// the check belongs to.
        /// </summary>
        private void HandleResetDefaultLimits()
        {
            this.SensorOkCheck.ResetDefaultLimits(this.SensorChain);
        }

        #endregion
    }
}
