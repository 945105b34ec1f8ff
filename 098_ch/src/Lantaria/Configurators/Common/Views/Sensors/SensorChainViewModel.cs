/*
 * Turns one ISensorChain into display strings, one property per column, and recomputes all of them
 * whenever the chain raises PropertyChanged. Generic chains show fixed localized texts for the
 * transducer-specific fields. Every other chain is cast to ComposedSensorChain to read transducer
 * data. Equality and hashing go only through the wrapped chain, so two view models for the same
 * chain count as the same.
 */
using ch.AlraBex.Lantaria.Wpf.Structure;
using System;
using System.ComponentModel;
using System.Windows;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Common.Sensors;
using ch.AlraBex.Lantaria.TransferFunctions;

namespace Lantaria.Configurators.Common.Views.Sensors;

public class SensorChainViewModel : LantariaViewModel, IEquatable<SensorChainViewModel>
{
    /// <summary>
    /// Shown in place of a sensitivity when no sensitivity text can be built.
    /// </summary>
    private const string EMPTY_FIELD = "-";

    public ISensorChain SensorChain { get; }

    public string Sensitivity
    {
        get => GetValue<string>();
        private set => SetValue(value);
    }

    public string Name
    {
        get => GetValue<string>();
        private set => SetValue(value);
    }

    public string EngineeringOutputRange
    {
        get => GetValue<string>();
        private set => SetValue(value);
    }

    public string ElectricalOutputRange
    {
        get => GetValue<string>();
        private set => SetValue(value);
    }

    public string SensorOkCheckRange
    {
        get => GetValue<string>();
        private set => SetValue(value);
    }

    public string SensorOkCheckRangeWithDelay
    {
        get => GetValue<string>();
        private set => SetValue(value);
    }

    public string FrequencyResponse
    {
        get => GetValue<string>();
        private set => SetValue(value);
    }

    public string TemperatureRange
    {
        get => GetValue<string>();
        private set => SetValue(value);
    }

    public string PowerSupplyRange
    {
        get => GetValue<string>();
        private set => SetValue(value);
    }

    public string AtexCertifications
    {
        get => GetValue<string>();
        private set => SetValue(value);
    }

    public string Offset
    {
        get => GetValue<string>();
        private set => SetValue(value);
    }

    public SensorChainViewModel(ISensorChain sensorChain)
    {
        SensorChain = sensorChain;
        // The view model is filled before it subscribes. WeakEventManager keeps only a weak
        // reference to the handler, so the chain does not keep this view model alive.
        Update();
        WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.AddHandler(SensorChain, nameof(INotifyPropertyChanged.PropertyChanged), OnSensorChainPropertyChanged);
    }

    #region Implementation of IEquatable<SensorChainViewModel>

    public bool Equals(SensorChainViewModel other)
    {
        if (other == null)
        {
            return false;
        }
        // Delegates to the chain's own equality. This matches GetHashCode, which also uses only
        // SensorChain.
        return ReferenceEquals(this, other) || Equals(SensorChain, other.SensorChain);
    }

    #endregion

    public override bool Equals(object obj)
    {
        if (obj == null)
        {
            return false;
        }
        if (ReferenceEquals(this, obj))
        {
            return true;
        }
        return obj.GetType() == GetType() && Equals((SensorChainViewModel) obj);
    }

    public override int GetHashCode()
    {
        return SensorChain == null ? 0 : SensorChain.GetHashCode();
    }

    /// <summary>
    /// The static object.Equals returns true when both sides are null, false when only one is, and
    /// otherwise calls the overridden Equals(object).
    /// </summary>
    public static bool operator ==(SensorChainViewModel left, SensorChainViewModel right)
    {
        return Equals(left, right);
    }

    public static bool operator !=(SensorChainViewModel left, SensorChainViewModel right)
    {
        return !Equals(left, right);
    }

    /// <summary>
    /// Every property is recalculated on each call, whatever changed on the chain.
    /// </summary>
    private void Update()
    {
        Name = SensorChain.Name;
        Sensitivity = GetSensitivityText();

        GetOutputRangeTexts(out string engineeringRange, out string electricalRange);
        EngineeringOutputRange = engineeringRange;
        ElectricalOutputRange = electricalRange;
        FrequencyResponse = GetFrequencyResponseText();
        TemperatureRange = GetTemperatureRangeText();
        PowerSupplyRange = GetPowerSupplyRangeText();
        AtexCertifications = GetAtexCertificationsText();
        if (!SensorChain.TryGetSensorSystemOutputOffset(out var sensorSystemOutputOffset))
        {
            // When the chain reports no output offset, null is passed to string.Format, which
            // renders it as empty text.
            sensorSystemOutputOffset = null;
        }
        Offset = string.Format(ch.AlraBex.Lantaria.Localization.Packages.Common.SensorChains.OffsetText, sensorSystemOutputOffset,
                                                                                             SensorChain.SensorSystemInputOffset);
        // Must be set before SensorOkCheckRangeWithDelay, which embeds this text. When the check
        // parameters are null, the delay argument is null and formats as empty.
        SensorOkCheckRange = GetSensorOkCheckText();
        SensorOkCheckRangeWithDelay = string.Format(ch.AlraBex.Lantaria.Localization.Packages.Common.SensorChains.SensorOkCheckText, SensorOkCheckRange, SensorChain.SensorOkCheckParameters?.Delay.ToLocalizedString());
    }

    /// <summary>
    /// Returns the localized off text when the parameters are missing or disabled. Otherwise the
    /// lower limit is converted into the upper limit's unit, so the range shows both bounds in that
    /// single unit.
    /// </summary>
    private string GetSensorOkCheckText()
    {
        var lantariaSensorOkCheck = SensorChain.SensorOkCheckParameters;
        if (lantariaSensorOkCheck == null || !lantariaSensorOkCheck.Enabled)
        {
            return ch.AlraBex.Lantaria.Localization.Packages.Common.SensorChains.SensorOKCheckOffText;
        }

        var lower = SensorChain.SensorOkCheckParameters.LowerLimitValue;
        var upper = SensorChain.SensorOkCheckParameters.UpperLimitValue;
        return new PhysicalValueRange(lower.ConvertTo(upper.Unit).Value, upper.Value, upper.Unit).ToString();
    }

    /// <summary>
    /// Generic tachometer chains show only the output unit symbol. Other generic chains show the
    /// full sensitivity text, which is output / input for a SensitivityUnit. Non-generic chains use
    /// SensorSystemSensitivity. If any of these is null, "-" is shown.
    /// </summary>
    private String GetSensitivityText()
    {
        string sensitivityText;
        if (SensorChain.IsGeneric)
        {
            var genericSensorChain = (GenericTransducerSensorChain) SensorChain;
            sensitivityText = !Equals(genericSensorChain.SensorFamily, SensorFamilies.Tachometers) ?
                    genericSensorChain.Parameters.Sensitivity?.ToString() :
                    genericSensorChain.Parameters.Sensitivity?.OutputSensitivityUnit.Symbol;
        }
        else
        {
            sensitivityText = SensorChain.SensorSystemSensitivity?.ToString();
        }

        return sensitivityText ?? EMPTY_FIELD;
    }

    private void GetOutputRangeTexts(out string engineeringOutputRange, out string electricalOutputRange)
    {
        // isOutputVoltage comes back from this call and is passed as the first formatting flag for
        // the electrical range. The engineering range is empty text when no range is returned,
        // while the electrical range falls back to a localized text.
        var outputRange = SensorChain.GetPhysicalValueRange(TransferFunctionCalculationMode.Default, SensorChain.SensorSystemRange, out var isOutputVoltage);
        engineeringOutputRange = outputRange?.ToString(false, false, false) ?? string.Empty;
        electricalOutputRange = SensorChain.SensorSystemRange?.ToString(isOutputVoltage, false, false) ??
                                 ch.AlraBex.Lantaria.Localization.Packages.Common.SensorChains.SupplyOnPmeasurementOnRangeText;
    }

    /// <summary>
    /// The same pattern is used by the methods below: a generic chain returns a fixed localized
    /// text. Any other chain is assumed to be a ComposedSensorChain, and the cast throws if it is
    /// not.
    /// </summary>
    private string GetFrequencyResponseText()
    {
        if (SensorChain.IsGeneric)
            return ch.AlraBex.Lantaria.Localization.Packages.Common.SensorChains.SupplyOnPmeasurementOnFrequencyText;
        var composedSensorChain = (ComposedSensorChain) SensorChain;
        return composedSensorChain.TransducerConfiguration.Transducer.Frequency.ToString();
    }

    private string GetTemperatureRangeText()
    {
        if (SensorChain.IsGeneric)
            return ch.AlraBex.Lantaria.Localization.Packages.Common.SensorChains.SupplyOnPmeasurementOnTempText;
        var composedSensorChain = (ComposedSensorChain) SensorChain;
        return composedSensorChain.TransducerConfiguration.Transducer.Temperature.ToString();
    }

    private string GetPowerSupplyRangeText()
    {
        if (SensorChain.IsGeneric)
            return ch.AlraBex.Lantaria.Localization.Packages.Common.SensorChains.SupplyOnPmeasurementOnTempText;
        var composedSensorChain = (ComposedSensorChain) SensorChain;
        // A composed chain with no external power supply range falls back to the same localized
        // text used for generic chains.
        return composedSensorChain.ExternalPowerSupplyRange?.ToString(false, true, true) ?? ch.AlraBex.Lantaria.Localization.Packages.Common.SensorChains.SupplyOnPmeasurementOnTempText;
    }

    private String GetAtexCertificationsText()
    {
        if (SensorChain.IsGeneric)
            return ch.AlraBex.Lantaria.Localization.Packages.Common.SensorChains.NoCertificationText;
        var composedSensorChain = (ComposedSensorChain) SensorChain;
        // The formatting of the transducer's certification list is left to
        // AtexCertifications.FormatTextForSeveralAtexCertifications.
        return ch.AlraBex.Lantaria.Common.Sensors.AtexCertifications.FormatTextForSeveralAtexCertifications(composedSensorChain.TransducerConfiguration.Transducer.AtexCertifications);
    }

    /// <summary>
    /// The property name is ignored, so any change on the chain triggers a full Update.
    /// </summary>
    private void OnSensorChainPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
    {
        Update();
    }
}
