using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Configurators.Common.Helper;
using ch.AlraBex.Lantaria.UndoRedo;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Vm600.Xmx.Views.DetailView.ProcessingView.Controls;

public class XmxSpectrumControlViewModel : LantariaViewModel
{
    private ISamplingSettings _samplingSettings;
    private MonitoringFrequencySpanParameters _frequencySpanParameters;

    /// <summary>
    /// Contains or gets/sets the value of: MonitoringSpectrumDataEntityOwner.
    /// </summary>
    public IXmxMonitoringSpectrumDataEntityOwner MonitoringSpectrumDataEntityOwner
    {
        get => GetValue<IXmxMonitoringSpectrumDataEntityOwner>(nameof(MonitoringSpectrumDataEntityOwner));
        set => SetValue(value, nameof(MonitoringSpectrumDataEntityOwner));
    }

    /// <summary>
    /// Contains the item based on name: IntegrablePhysicalQuantityOwner.
    /// </summary>
    [DependsOnProperty(nameof(MonitoringSpectrumDataEntityOwner))]
    public IIntegrablePhysicalQuantityOwner IntegrablePhysicalQuantityOwner => MonitoringSpectrumDataEntityOwner as IIntegrablePhysicalQuantityOwner;

    /// <summary>
    /// Contains the item based on name: MonitoringSpectrumWithAveragingDataEntityOwner.
    /// </summary>
    [DependsOnProperty(nameof(MonitoringSpectrumDataEntityOwner))]
    public IXmxMonitoringSpectrumWithAveragingDataEntityOwner MonitoringSpectrumWithAveragingDataEntityOwner => MonitoringSpectrumDataEntityOwner as IXmxMonitoringSpectrumWithAveragingDataEntityOwner;

    /// <summary>
    /// Contains the item based on name: Image.
    /// </summary>
    [DependsOnProperty(nameof(MonitoringSpectrumDataEntityOwner))]
    public Uri Image
    {
        get
        {
            var spectrum = MonitoringSpectrumDataEntityOwner?.Spectrum;

            // A null spectrum falls back to the band schema image; the full schema is shown only
            // for a full spectrum.
            if (spectrum == null || !spectrum.IsFullSpectrum)
                return new Uri("pack://application:,,,/Lantaria.Configurators.Capture.Vm600;component/Xmx/Images/FrequencySpectrumBandSchema.png");

            return new Uri("pack://application:,,,/Lantaria.Configurators.Capture.Vm600;component/Xmx/Images/FrequencySpectrumSchema.png");
        }
    }

    /// <summary>
    /// Contains the item based on name: Quantities.
    /// </summary>
    [DependsOnProperty(nameof(PhysicalQuantity))]
    [DependsOnProperty(nameof(MonitoringSpectrumDataEntityOwner))]
    public IEnumerable<PhysicalQuantity> Quantities => PhysicalQuantitiesHelper.GetMeasurementPossiblePhysicalQuantities(MonitoringSpectrumDataEntityOwner?.InputChannel?.PhysicalQuantity);

    /// <summary>
    /// Contains or gets/sets the value of: PhysicalQuantity.
    /// </summary>
    public PhysicalQuantity PhysicalQuantity
    {
        get => GetValue<PhysicalQuantity>(nameof(PhysicalQuantity));
        set => SetValue(value, nameof(PhysicalQuantity));
    }

    /// <summary>
    /// Contains or gets/sets the value of: BottomLeftSchemaText.
    /// </summary>
    public string BottomLeftSchemaText
    {
        get => GetValue<string>(nameof(BottomLeftSchemaText));
        set => SetValue(value, nameof(BottomLeftSchemaText));
    }

    /// <summary>
    /// Contains or gets/sets the value of: BottomRightSchemaText.
    /// </summary>
    public string BottomRightSchemaText
    {
        get => GetValue<string>(nameof(BottomRightSchemaText));
        set => SetValue(value, nameof(BottomRightSchemaText));
    }

    /// <summary>
    /// Contains or gets/sets the value of: ResolutionText.
    /// </summary>
    public string ResolutionText
    {
        get => GetValue<string>(nameof(ResolutionText));
        set => SetValue(value, nameof(ResolutionText));
    }

    /// <summary>
    /// Contains or gets/sets the value of: AvailableLines.
    /// </summary>
    public IEnumerable<int> AvailableLines
    {
        get => GetValue<IEnumerable<int>>(nameof(AvailableLines));
        set => SetValue(value, nameof(AvailableLines));
    }

    /// <summary>
    /// Contains or gets/sets the value of: SelectedLines.
    /// </summary>
    public int SelectedLines
    {
        get => GetValue<int>(nameof(SelectedLines));
        set => SetValue(value, nameof(SelectedLines));
    }

    /// <summary>
    /// Offered line counts double from 100 to 6400; the constructor assigns this list to
    /// AvailableLines.
    /// </summary>
    public static readonly IEnumerable<int> DEFAULT_AVAILABLE_LINES = [100, 200, 400, 800, 1600, 3200, 6400];

    /// <summary>
    /// Contains the item based on name: ListFilterMeasurementTypes.
    /// </summary>
    [DependsOnProperty(nameof(MonitoringSpectrumDataEntityOwner))]
    public IEnumerable<MeasurementTypeIdentifier> ListFilterMeasurementTypes => MonitoringSpectrumDataEntityOwner?.Domains.Select(MeasurementTypeIdentifierHelper.DataEntityDomainToMeasurementTypeIdentifier);

    /// <summary>
    /// Contains the item based on name: MinAverages.
    /// </summary>
    public decimal MinAverages => decimal.One;

    /// <summary>
    /// Contains the item based on name: MaxAverages.
    /// </summary>
    public decimal MaxAverages => 100;

    /// <summary>
    /// Contains or gets/sets the value of: IsWindowTypeEditable.
    /// </summary>
    public bool IsWindowTypeEditable
    {
        get => GetValue<bool>(nameof(IsWindowTypeEditable));
        set => SetValue(value, nameof(IsWindowTypeEditable));
    }

    /// <summary>
    /// Contains or gets/sets the value of: IsLineEditable.
    /// </summary>
    public bool IsLineEditable
    {
        get => GetValue<bool>(nameof(IsLineEditable));
        set => SetValue(value, nameof(IsLineEditable));
    }

    /// <summary>
    /// Contains or gets/sets the value of: ForceDisplayAveraging.
    /// </summary>
    public bool ForceDisplayAveraging
    {
        get => GetValue<bool>(nameof(ForceDisplayAveraging));
        set => SetValue(value, nameof(ForceDisplayAveraging));
    }

    /// <summary>
    /// Contains or gets/sets the value of: DisplayMeasurements.
    /// </summary>
    public bool DisplayMeasurements
    {
        get => GetValue<bool>(nameof(DisplayMeasurements));
        set => SetValue(value, nameof(DisplayMeasurements));
    }

    /// <summary>
    /// Contains the item based on name: AvailableRectifiers.
    /// </summary>
    public IEnumerable<Rectifier> AvailableRectifiers { get; } = new List<Rectifier>()
    {
        SystemRectifierProvider.FrequencyDomain.BandRms.Rms,
        SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeak,
        SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeakPeak,
        SystemRectifierProvider.FrequencyDomain.BandRms.ScaledAverage
    };

    /// <summary>
    /// Contains the item based on name: TextFilterMeasurementTypes.
    /// </summary>
    public IEnumerable<MeasurementTypeIdentifier> TextFilterMeasurementTypes { get; } = new List<MeasurementTypeIdentifier>()
    {
        MeasurementTypeIdentifierProvider.FrequencyDomainIdentifier
    };

    public XmxSpectrumControlViewModel() : base()
    {
        AvailableLines = DEFAULT_AVAILABLE_LINES;
    }

    /// <summary>
    /// Called when a new property value was set.
    /// </summary>
    /// <typeparam name="T">Type of the property.</typeparam>
    /// <param name="propertyName">Name of the property which was set.</param>
    /// <param name="previousValue">The value before changes occured.</param>
    /// <param name="newValue">The new value of the property.</param>
    protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
    {
        base.HandleAfterNewValueSet<T>(propertyName, previousValue, newValue);

        switch (propertyName)
        {
            case nameof(MonitoringSpectrumDataEntityOwner):
                // Unregister from the events
                UnregisterMonitoringSpectrumDataEntityOwnerEvents(previousValue as IXmxMonitoringSpectrumDataEntityOwner);

                // Set everything and register based on the events
                if (newValue is IXmxMonitoringSpectrumDataEntityOwner monitoringSpectrumDataEntityOwner)
                {
                    // The label refreshes run before the events are registered, so they read the
                    // new owner's Spectrum and FrequencySpanParameters directly rather than
                    // relying on change notifications.
                    UpdatePhysicalQuantity();
                    UpdateResolutionText();
                    UpdateBottomRightSchemaText();
                    UpdateBottomLeftSchemaText();
                    RegisterMonitoringSpectrumDataEntityOwnerEvents(monitoringSpectrumDataEntityOwner);
                    // SelectedLines is assigned after the event hookup, so the SelectedLines case
                    // sees LineCount already equal and records no transaction for loading an
                    // owner.
                    SelectedLines = monitoringSpectrumDataEntityOwner.LineCount;
                }
                break;

            case nameof(SelectedLines):
                // Guard against a write-back when SelectedLines was only synced from the owner
                // (after an owner switch or a Spectrum change); without it each sync would open an
                // empty undo transaction. Note that MonitoringSpectrumDataEntityOwner is
                // dereferenced without a null check here.
                if (MonitoringSpectrumDataEntityOwner.LineCount != SelectedLines)
                {
                    using (var transaction = UndoRedoManager.Instance.StartTransaction(string.Format(Localization.Packages.Vm600.DataEntities.LinesTransactionText, MonitoringSpectrumDataEntityOwner.ProcessingBlock.Name, previousValue, newValue)))
                    {
                        MonitoringSpectrumDataEntityOwner.LineCount = SelectedLines;
                        transaction.Commit();
                    }
                }
                break;

            case nameof(PhysicalQuantity):
                // The quantity is written back only when the owner also implements
                // IIntegrablePhysicalQuantityOwner and has a processing block, since the
                // transaction text needs the block name.
                if (IntegrablePhysicalQuantityOwner != null && MonitoringSpectrumDataEntityOwner?.ProcessingBlock != null && !Equals(IntegrablePhysicalQuantityOwner.IntegratedPhysicalQuantity, newValue as PhysicalQuantity))
                {
                    using (var transaction = UndoRedoManager.Instance.StartTransaction(string.Format(Localization.Packages.Vm600.ProcessingBlocks.PhysicalQuantityModified, MonitoringSpectrumDataEntityOwner.ProcessingBlock.Name, previousValue as PhysicalQuantity, newValue as PhysicalQuantity)))
                    {
                        IntegrablePhysicalQuantityOwner.IntegratedPhysicalQuantity = newValue as PhysicalQuantity;
                        transaction.Commit();
                    }
                }
                break;
        }
    }

    private void UpdatePhysicalQuantity()
    {
        // Setting PhysicalQuantity here re-enters HandleAfterNewValueSet; the PhysicalQuantity
        // case skips the write-back when the owner already holds the same value.
        PhysicalQuantity = IntegrablePhysicalQuantityOwner?.IntegratedPhysicalQuantity;
    }

    private void UpdateResolutionText()
    {
        // Requires a non-null owner with a Spectrum; callers invoke it only after an owner is set.
        ResolutionText = SpectrumHelper.GetResolutionText(MonitoringSpectrumDataEntityOwner.Spectrum);
    }

    private void UpdateBottomLeftSchemaText()
    {
        BottomLeftSchemaText = SpectrumHelper.GetsLowFrequencyText(MonitoringSpectrumDataEntityOwner.Spectrum, MonitoringSpectrumDataEntityOwner.FrequencySpanParameters.HighPassEnabled, MonitoringSpectrumDataEntityOwner.FrequencySpanParameters.HighPassCutOffFrequency);
    }

    private void UpdateBottomRightSchemaText()
    {
        // The right-hand label is the sampling bandwidth text, or null when no bandwidth value
        // exists.
        BottomRightSchemaText = MonitoringSpectrumDataEntityOwner.Spectrum.Sampling.BandwidthPhysicalValue?.ToString();
    }

    private void RegisterMonitoringSpectrumDataEntityOwnerEvents(IXmxMonitoringSpectrumDataEntityOwner monitoringSpectrumDataEntityOwner)
    {
        // The sampling settings and span parameters are cached because unregistering needs the
        // exact instances that were subscribed, even if the owner later exposes different ones.
        _samplingSettings = monitoringSpectrumDataEntityOwner.Sampling;
        _frequencySpanParameters = monitoringSpectrumDataEntityOwner.FrequencySpanParameters;

        monitoringSpectrumDataEntityOwner.PropertyChanged += OnMonitoringSpectrumDataEntityOwnerPropertyChanged;
        _samplingSettings.PropertyChanged += OnSamplingSettingsPropertyChanged;
        _frequencySpanParameters.PropertyChanged += OnFrequencySpanParametersPropertyChanged;
    }

    /// <summary>
    /// Does nothing for a null owner, which covers the first assignment when there was no previous
    /// owner.
    /// </summary>
    private void UnregisterMonitoringSpectrumDataEntityOwnerEvents(IXmxMonitoringSpectrumDataEntityOwner monitoringSpectrumDataEntityOwner)
    {
        if (monitoringSpectrumDataEntityOwner != null)
        {
            monitoringSpectrumDataEntityOwner.PropertyChanged -= OnMonitoringSpectrumDataEntityOwnerPropertyChanged;
            _samplingSettings.PropertyChanged -= OnSamplingSettingsPropertyChanged;
            _frequencySpanParameters.PropertyChanged -= OnFrequencySpanParametersPropertyChanged;
        }
    }

    /// <summary>
    /// Any sampling change refreshes every derived label regardless of which property changed.
    /// </summary>
    private void OnSamplingSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        UpdateResolutionText();
        UpdateBottomLeftSchemaText();
        UpdateBottomRightSchemaText();
    }

    private void OnMonitoringSpectrumDataEntityOwnerPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        switch (e.PropertyName)
        {
            case nameof(IXmxMonitoringSpectrumDataEntityOwner.Spectrum):
                // A Spectrum change can change the line count, so SelectedLines is resynced; the
                // equality check in the SelectedLines case keeps this from becoming a user
                // transaction.
                SelectedLines = MonitoringSpectrumDataEntityOwner.LineCount;
                UpdateResolutionText();
                UpdateBottomRightSchemaText();
                UpdateBottomLeftSchemaText();
                RaisePropertyChanged(nameof(Image));
                break;

            case nameof(IXmxMonitoringSpectrumDataEntityOwner.Domains):
                // A change of Domains reloads the integrated quantity from the owner.
                UpdatePhysicalQuantity();
                break;

            default:
                break;
        }
    }

    private void OnFrequencySpanParametersPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        switch (e.PropertyName)
        {
            // A change of the maximum or the low frequency affects all three labels, so the band
            // end, resolution and low-frequency texts are all rebuilt.
            case nameof(MonitoringFrequencySpanParameters.UpperLimit):
            case nameof(MonitoringFrequencySpanParameters.LowerLimit):
                UpdateBottomRightSchemaText();
                UpdateResolutionText();
                UpdateBottomLeftSchemaText();
                break;
            // The high-pass settings only feed the low-frequency label.
            case nameof(FrequencySpanParameters.HighPassCutOffFrequency):
            case nameof(FrequencySpanParameters.HighPassEnabled):
                UpdateBottomLeftSchemaText();
                break;
            default:
                break;
        }
    }
}
