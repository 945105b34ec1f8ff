/*
 * View model for an Ipc707Sil sensor OK check: it keeps the typed check for bindings and exposes a
 * reset command that applies the check's default limits for its sensor chain.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Wpf.Structure;
using Prism.Commands;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Sensors.Editor.SensorOkChecks
{
    public sealed class Ipc707SilSensorOkCheckViewModel : SensorOkCheckViewModelBase
    {
        #region Public properties

        public Ipc707SilSensorOkCheck SensorOkCheck { get; }

        public override DelegateCommand ResetDefaultLimitsCommand { get; }

        #endregion

        #region Constructors

        public Ipc707SilSensorOkCheckViewModel(Ipc707SilSensorOkCheck sensorOkCheck) : base(sensorOkCheck)
        {
            this.SensorOkCheck = sensorOkCheck;
            this.ResetDefaultLimitsCommand = new DelegateCommand(this.HandleResetDefaultLimits);
        }

        #endregion

        #region Event handling methods

        private void HandleResetDefaultLimits()
        {
            // Calls SetDefaultLimits on this check type, whereas the generic check uses
            // ResetDefaultLimits; the chain is the check's own, read through the base.
            this.SensorOkCheck.SetDefaultLimits(this.SensorChain);
        }

        #endregion
    }
}
