/*
 * Backs an averaging settings view. It holds the averaging domain parameters and the monitoring
 * update rate, exposes a duration text derived from them, and fixes the allowed number of averages
 * at 1 to 100. DependsOnProperty handles replacing either property, while a PropertyChanged
 * subscription on the current Averaging object handles edits made inside it.
 */
using System;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DomainParameters;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Common.Measurements.Averaging
{
    public partial class AveragingViewModel : LantariaViewModel
    {
        #region Static Fields



        private static readonly string _averagingDurationFormat = "syncToMonitoring";

        #endregion Static Fields



        #region Public Properties

        public IAveragingDomainParameters AveragingDomainParameters
        {
            get => GetValue<IAveragingDomainParameters>("averagingDomainParameters");
            set => SetValue<IAveragingDomainParameters>(value, null);
        }

        public TimeSpan MonitoringUpdateRate
        {
            get => GetValue<TimeSpan>("monitoringUpdateRate");
            set => SetValue<TimeSpan>(value, null);
        }

        /// <summary>
        /// Refreshed when either listed property changes or, through OnAveragingPropertyChanged,
        /// when the current Averaging object changes.
        /// </summary>
        [DependsOnProperty("MonitoringUpdateRate")]
        [DependsOnProperty("AveragingDomainParameters")]
        public string AveragingDurationText => GetAveragingDurationText();

        public decimal MinAverages => 1;

        public decimal MaxAverages => 100;

        #endregion Public Properties



        #region Protected Methods

        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

            if (propertyName == "AveragingDomainParameters")
            {
                // The subscription follows the parameters object: detaching from the old one stops
                // its edits from refreshing this view model, and attaching to the new one starts
                // them.
                if (previousValue is IAveragingDomainParameters previous && previous?.Averaging != null)
                {
                    previous.Averaging.PropertyChanged -= OnAveragingPropertyChanged;
                }

                if (newValue is IAveragingDomainParameters next && next?.Averaging != null)
                {
                    next.Averaging.PropertyChanged += OnAveragingPropertyChanged;
                }
            }
        }

        #endregion Protected Methods



        #region Private Methods

        /// <summary>
        /// Any property change on Averaging re-raises the duration text, whichever property it was.
        /// </summary>
        private void OnAveragingPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(nameof(AveragingDurationText));
        }

        #endregion Private Methods
    }
}
