/*
 * Keeps a waveform description string in step with whichever demodulation provider is assigned.
 * When a provider is set, the view model moves its change handlers from the old provider's
 * waveform and sampling objects to the new one's, then recomputes the label. Later change
 * notifications from those objects trigger the same recomputation. It also exposes
 * measurement-type filters, one derived from the provider's domains and one fixed.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Configurators.Common.Helper;
using ch.AlraBex.Lantaria.Demodulation.Configuration;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Demodulation.Controls
{
    public class DemodulationWaveformControlViewModel : LantariaViewModel
    {
        public IDataEntityDomainOwnerDemodulationProvider DemodulationProvider
        {
            get => GetValue<IDataEntityDomainOwnerDemodulationProvider>(nameof(DemodulationProvider));
            set => SetValue(value, nameof(DemodulationProvider));
        }

        public string WaveformText
        {
            get => GetValue<string>(nameof(WaveformText));
            set => SetValue(value, nameof(WaveformText));
        }

        /// <summary>
        /// Re-evaluated when DemodulationProvider changes, as the attribute declares. It maps each
        /// provider domain to a measurement type identifier, and yields null when no provider is
        /// set.
        /// </summary>
        [DependsOnProperty(nameof(DemodulationProvider))]
        public IEnumerable<MeasurementTypeIdentifier> ListFilterMeasurementTypes => DemodulationProvider?.Domains.Select(MeasurementTypeIdentifierHelper.DataEntityDomainToMeasurementTypeIdentifier);
        /// <summary>
        /// A fixed, one-element list holding only the time-domain identifier, independent of the
        /// provider.
        /// </summary>
        public IEnumerable<MeasurementTypeIdentifier> TextFilterMeasurementTypes { get; } = new List<MeasurementTypeIdentifier>()
        {MeasurementTypeIdentifierProvider.TimeDomainIdentifier};

        /// <summary>
        /// Called after a property value is stored. Only provider changes are handled here, and the
        /// base handling runs first.
        /// </summary>
        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
            if (propertyName == nameof(DemodulationProvider))
            {
                // The old provider is unsubscribed before the new one is subscribed. This stops
                // events from a replaced provider from still refreshing the label or keeping
                // handlers attached twice.
                if (previousValue is IDataEntityDomainOwnerDemodulationProvider oldProvider)
                {
                    oldProvider.Waveform.PropertyChanged -= OnDemodulationWaveformPropertyChanged;
                    oldProvider.Waveform.Sampling.PropertyChanged -= OnSamplingSettingsPropertyChanged;
                }
                if (newValue is IDataEntityDomainOwnerDemodulationProvider newProvider)
                {
                    newProvider.Waveform.PropertyChanged += OnDemodulationWaveformPropertyChanged;
                    newProvider.Waveform.Sampling.PropertyChanged += OnSamplingSettingsPropertyChanged;
                }
                UpdateLabels();
            }
        }

        private void UpdateLabels()
        {
            // Only the first label output is kept; the second is discarded.
            WaveformHelper.GetWaveformLabels(DemodulationProvider.Waveform, out string waveformText, out _);
            WaveformText = waveformText;
        }

        private void OnSamplingSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Refreshes only when the raised name equals the Sampling or PointCount member name.
            // Other sampling changes are ignored.
            if (e.PropertyName == nameof(IWaveformDataEntity.Sampling) ||
                e.PropertyName == nameof(IWaveformDataEntity.PointCount))
            {
                UpdateLabels();
            }
        }
        private void OnDemodulationWaveformPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change named Waveform triggers a refresh.
            if (e.PropertyName == nameof(IDemodulationProvider.Waveform))
            {
                UpdateLabels();
            }
        }
    }
}
