/*
 * Derives the display texts for a demodulation spectrum from the assigned provider: a resolution
 * label, a low-frequency label and a bandwidth label. It works them out again when the provider's
 * source frequency span parameters or the spectrum's sampling settings change. Setting
 * DemodulationProvider removes the handlers from the previous provider, computes all three texts,
 * then attaches handlers to the new one. It also offers fixed lists of measurement type filters
 * and band-RMS rectifiers, plus measurement types mapped from the provider's domains.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Configurators.Common.Helper;
using ch.AlraBex.Lantaria.Wpf.Structure;
using ch.AlraBex.Lantaria.Demodulation.Configuration;
using ch.AlraBex.Lantaria.Rectifiers;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Demodulation.Controls;

public class DemodulationSpectrumControlViewModel : LantariaViewModel
{
    #region Properties

    /// <summary>
    /// The demodulation provider shown by the control.
    /// </summary>
    public IDataEntityDomainOwnerDemodulationProvider
        DemodulationProvider
    {
        get => GetValue<IDataEntityDomainOwnerDemodulationProvider>();
        set => SetValue(value);
    }

    /// <summary>
    /// Low-frequency label. It is null while the provider has no spectrum.
    /// </summary>
    public string BottomLeftSchemaText
    {
        get => GetValue<string>();
        set => SetValue(value);
    }

    /// <summary>
    /// Bandwidth label. It is null when there is no spectrum or no bandwidth value.
    /// </summary>
    public string BottomRightSchemaText
    {
        get => GetValue<string>();
        set => SetValue(value);
    }


    /// <summary>
    /// Resolution label from SpectrumHelper. It is null while there is no spectrum.
    /// </summary>
    public string ResolutionText
    {
        get => GetValue<string>();
        set => SetValue(value);
    }

    #endregion

    #region Overrides of LantariaViewModel

    /// <inheritdoc />
    protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
    {
        base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
        // Changes to the text properties also come through here and are ignored.
        if (propertyName != nameof(DemodulationProvider))
        {
            return;
        }
        // The handlers are attached with plain +=, so the old provider would keep refreshing this
        // view model's texts unless they are removed.
        UnregisterDemodulationProviderEvents(previousValue as IDataEntityDomainOwnerDemodulationProvider);
        // With a null provider the method returns early, so the three texts keep the values from
        // the previous provider.
        if (newValue is not IDataEntityDomainOwnerDemodulationProvider demodulationProvider)
        {
            return;
        }
        // The texts are computed before subscribing, so they are current even if no change event
        // ever comes.
        UpdateResolutionText();
        UpdateBottomRightSchemaText();
        UpdateBottomLeftSchemaText();
        RegisterDemodulationProviderEvents(demodulationProvider);
    }

    private void UpdateResolutionText()
    {
        ResolutionText = DemodulationProvider.Spectrum == null
            ? null
            : SpectrumHelper.GetResolutionText(DemodulationProvider.Spectrum);
    }

    private void UpdateBottomLeftSchemaText()
    {
        // The low-frequency text takes the source's high-pass flag and cutoff frequency into
        // account as well as the spectrum.
        BottomLeftSchemaText = DemodulationProvider.Spectrum == null
            ? null
            : SpectrumHelper.GetsLowFrequencyText(DemodulationProvider.Spectrum, DemodulationProvider.DemodulationSource.FrequencySpanParameters.HighPassEnabled, DemodulationProvider.DemodulationSource.FrequencySpanParameters.HighPassCutOffFrequency);
    }

    private void UpdateBottomRightSchemaText()
    {
        // The null-conditional chain gives null when either Spectrum or BandwidthPhysicalValue is
        // missing.
        BottomRightSchemaText = DemodulationProvider.Spectrum?.Sampling.BandwidthPhysicalValue?.ToString();
    }

    private void RegisterDemodulationProviderEvents(IDataEntityDomainOwnerDemodulationProvider demodulationProvider)
    {
        if (demodulationProvider != null)
        {
            // The span parameters are always watched. Sampling is watched only if a spectrum
            // exists at this moment.
            demodulationProvider.DemodulationSource.FrequencySpanParameters.PropertyChanged +=
                OnFrequencySpanParametersPropertyChanged;
            if (demodulationProvider.Spectrum != null)
            {
                demodulationProvider.Spectrum.Sampling.PropertyChanged += OnSamplingSettingsPropertyChanged;
            }
        }
    }

    private void UnregisterDemodulationProviderEvents(IDataEntityDomainOwnerDemodulationProvider demodulationProvider)
    {
        if (demodulationProvider != null)
        {
            // Mirrors the registration, removing the same two handlers from the provider it is
            // given.
            demodulationProvider.DemodulationSource.FrequencySpanParameters.PropertyChanged -=
                OnFrequencySpanParametersPropertyChanged;
            if (demodulationProvider.Spectrum != null)
            {
                demodulationProvider.Spectrum.Sampling.PropertyChanged -= OnSamplingSettingsPropertyChanged;
            }
        }
    }

    /// <summary>
    /// Every sampling property change, whatever its name, updates all three texts.
    /// </summary>
    private void OnSamplingSettingsPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        UpdateResolutionText();
        UpdateBottomLeftSchemaText();
        UpdateBottomRightSchemaText();
    }

    /// <summary>
    /// Span changes can move the high-pass cutoff and so the low-frequency text. All three texts
    /// are updated, and none depends on another.
    /// </summary>
    private void OnFrequencySpanParametersPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        UpdateBottomRightSchemaText();
        UpdateResolutionText();
        UpdateBottomLeftSchemaText();
    }

    #endregion

    /// <summary>
    /// A list of available text filters for this demodulation spectrum.
    /// </summary>
    public IEnumerable<MeasurementTypeIdentifier> TextFilterMeasurementTypes { get; } =
        new List<MeasurementTypeIdentifier>()
            {
                MeasurementTypeIdentifierProvider.FrequencyDomainIdentifier
            };

    /// <summary>
    /// The corresponding rectifiers for the filter.
    /// </summary>
    public IEnumerable<Rectifier> AvailableRectifiers { get; } = new List<Rectifier>()
        {
            SystemRectifierProvider.FrequencyDomain.BandRms.Rms,
            SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeak,
            SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeakPeak,
            SystemRectifierProvider.FrequencyDomain.BandRms.ScaledAverage
        };

    /// <summary>
    /// A list of available measurementtypes for the selection box.
    /// </summary>
    [DependsOnProperty(nameof(DemodulationProvider))]
    public IEnumerable<MeasurementTypeIdentifier> ListFilterMeasurementTypes =>
        DemodulationProvider?.Domains.Select(dataEntityDomain =>
            MeasurementTypeIdentifierHelper.DataEntityDomainToMeasurementTypeIdentifier(dataEntityDomain));
}
