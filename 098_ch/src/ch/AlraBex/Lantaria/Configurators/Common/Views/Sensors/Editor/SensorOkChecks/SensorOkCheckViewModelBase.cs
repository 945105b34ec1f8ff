/*
 * Shared base for sensor-OK-check view models: it holds the check, derives the sensor chain, unit
 * choices and delay bounds from it, and turns the check's LimitsCalculated event into a property
 * change notification.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Wpf.Structure;
using Prism.Commands;
using System;
using System.Collections.ObjectModel;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Sensors.Editor.SensorOkChecks
{
    public abstract class SensorOkCheckViewModelBase : LantariaViewModel, ISensorOkCheckViewModel
    {
        #region Fields

        private readonly ISensorOkCheck _sensorOkCheck;

        #endregion

        #region Public properties

        public abstract DelegateCommand ResetDefaultLimitsCommand { get; }

        public ISensorChain SensorChain => _sensorOkCheck?.SensorChain;

        /// <summary>
        /// A new collection is built on each read; it is null when the check or Units is null,
        /// while a null UpperLimitValue, Unit or UnitsGroup throws.
        /// </summary>
        public ObservableCollection<Unit> LimitsUnits => _sensorOkCheck?.UpperLimitValue.Unit.UnitsGroup.Units is {} units
                                                          ? new ObservableCollection<Unit>(units)
                                                          : null;

        /// <summary>
        /// Delay bounds run from 0 to 60 seconds.
        /// </summary>
        public Duration MinDelay => new(0, DurationUnit.Second);

        public Duration MaxDelay => new(60, DurationUnit.Second);

        #endregion

        #region Constructors

        protected SensorOkCheckViewModelBase(ISensorOkCheck sensorOkCheck)
        {
            _sensorOkCheck = sensorOkCheck;
            // The weak subscription lets this view model be collected while the check lives on.
            System.Windows.WeakEventManager<ISensorOkCheck, EventArgs>.AddHandler(sensorOkCheck, nameof(ISensorOkCheck.LimitsCalculated), OnSensorOkChanged);
        }

        #endregion

        #region Private members

        private void OnSensorOkChanged(object sender, EventArgs args)
        {
            this.RaisePropertyChanged(nameof(ISensorOkCheck.LimitsCalculated));
        }

        #endregion
    }
}
