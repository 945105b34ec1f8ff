/*
 * Exposes a monitoring frequency span's bandwidth and high-pass filter settings for binding in the
 * processing detail view. Setting MonitoringSamplingSettingsOwner selects the Model, and every
 * value property reads from or writes to that Model. Until an owner that also carries frequency
 * span parameters is set, the getters return null or false and the setters do nothing. Edits go
 * through WrapChangeInTransaction with the old value, the new value and a change name. The
 * remaining flags and value lists are plain stored state set from outside, and two of them are
 * mirrored by negated read-only properties.
 */
using ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan;
using ch.AlraBex.Lantaria.Common.Configuration.Monitoring;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModels;
using ch.AlraBex.Lantaria.Validation;
using System.Collections.Generic;
using Base = ch.AlraBex.Lantaria.Localization.Packages.Common.Base;
using ProcessingBlocks = ch.AlraBex.Lantaria.Localization.Packages.Vm600.ProcessingBlocks;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Vm600.Vm600.Views.DetailView.ProcessingView.Controls
{
    public class MonitoringFrequencySpanControlViewModel : LantariaViewModelWithTransactionDependency<MonitoringFrequencySpanParameters>
    {
        #region Property MonitoringSamplingSettingsOwner

        /// <summary>
        /// Gets the MonitoringSamplingSettingsOwner.
        /// </summary>
        public IMonitoringSamplingSettingsOwner MonitoringSamplingSettingsOwner
        {
            get => GetValue<IMonitoringSamplingSettingsOwner>();
            set
            {
                // The owner is stored first. Model then becomes its FrequencySpanParameters when
                // the owner also implements IMonitoringFrequencySpanParametersOwner, and null
                // otherwise, which disables every Model-backed property.
                _ = SetValue(value);
                Model = (value as IMonitoringFrequencySpanParametersOwner)?.FrequencySpanParameters;
            }
        }

        #endregion

        public PhysicalQuantity FrequencyPhysicalQuantity => SystemUnitsProvider.PhysicalQuantities.Frequency;

        #region Property BandwidthMinValue

        /// <summary>
        /// Gets the BandwidthMinValue.
        /// </summary>
        [DependsOnPropertyAttribute("Model")]
        [DependsOnModelProperty("BandwidthMinValue")]
        public PhysicalValue BandwidthMinValue => Model?.BandwidthMinValue;

        #endregion

        #region Property BandwidthUpperLimit

        /// <summary>
        /// Gets the BandwidthUpperLimit.
        /// </summary>
        [DependsOnPropertyAttribute("Model")]
        [DependsOnModelProperty("BandwidthUpperLimit")]
        public PhysicalValue BandwidthUpperLimit => Model?.BandwidthUpperLimit;

        #endregion

        #region Property Bandwidth

        /// <summary>
        /// Gets or sets the nominal bandwidth of this monitoring frequency span.
        /// </summary>
        [LocalizedDisplayNameAttribute(typeof(ProcessingBlocks), "Bandwidth")]
        [DependsOnPropertyAttribute("Model")]
        [DependsOnModelProperty("Bandwidth")]
        public PhysicalValue Bandwidth
        {
            get => Model?.Bandwidth;

            set
            {
                if (Model != null)
                {
                    // The prior value is read before the change so it can be passed to the
                    // transaction together with the new one; writes are dropped while Model is
                    // null.
                    PhysicalValue oldValue = Model.Bandwidth;

                    WrapChangeInTransaction(() => Model.Bandwidth = value, oldValue, value, "BandwidthChange");
                }
            }
        }

        #endregion

        #region Property HighPassMaxValue

        /// <summary>
        /// Gets the HighPassMaxValue.
        /// </summary>
        [DependsOnPropertyAttribute("Model")]
        [DependsOnModelProperty("HighPassMaxValue")]
        public PhysicalValue HighPassMaxValue => Model?.HighPassMaxValue;              

        #endregion

        #region Property HighPassCutoffFrequencyLowerLimit

        /// <summary>
        /// Gets the HighPassCutoffFrequencyLowerLimit.
        /// </summary>
        [DependsOnPropertyAttribute("Model")]
        [DependsOnModelProperty("HighPassCutoffFrequencyLowerLimit")]
        public PhysicalValue HighPassCutoffFrequencyLowerLimit => Model?.HighPassCutoffFrequencyLowerLimit;

        #endregion

        #region Property HighPassCutOffFrequency

        /// <summary>
        /// Gets or sets the HighPassCutOffFrequency.
        /// </summary>
        [LocalizedDisplayName(typeof(Base), "HighPassCutOffFrequency_Name")]
        [PhysicalValueIsInRangeValidation("HighPassMaxValue", "HighPassCutoffFrequencyLowerLimit", true, true, "HighPassEnabled")]
        [DependsOnPropertyAttribute("Model")]
        [DependsOnModelProperty("HighPassCutOffFrequency")]
        public PhysicalValue HighPassCutOffFrequency
        {
            // Null while no Model is set. The range attribute above names HighPassMaxValue,
            // HighPassCutoffFrequencyLowerLimit and HighPassEnabled by string, so renaming those
            // properties means keeping these strings in step.
            get => Model?.HighPassCutOffFrequency;

            set
            {
                if (Model != null)
                {
                    PhysicalValue oldValue = Model.HighPassCutOffFrequency;

                    // Same pattern as Bandwidth, recorded under its own change name.
                    WrapChangeInTransaction(() => Model.HighPassCutOffFrequency = value, oldValue, value, "HighpassFrequencyChange");
                }
            }
        }

        #endregion

        #region Property HighPassEnabled

        /// <summary>
        /// Gets or sets the HighPassEnabled.
        /// </summary>
        [LocalizedDisplayName(typeof(Base), "HighPassCutOffFrequency_Enabled")]
        [DependsOnPropertyAttribute("Model")]
        [DependsOnModelProperty("HighPassEnabled")]
        public bool HighPassEnabled
        {
            // Reports false rather than null when no Model is set, because the property is a plain
            // bool.
            get => Model?.HighPassEnabled ?? false;

            set
            {
                if (Model != null)
                {
                    bool oldValue = Model.HighPassEnabled;

                    WrapChangeInTransaction(() => Model.HighPassEnabled = value, oldValue, value, "HighpassCutOffFrequencyEnabledChange");
                }
            }
        }

        #endregion

        /// <summary>
        /// Assigned by the MonitoringSamplingSettingsOwner setter and can also be set directly. The
        /// Model-backed properties declare their dependency on it by the string "Model", so this
        /// name must not change.
        /// </summary>
        public override MonitoringFrequencySpanParameters Model { get => GetValue<MonitoringFrequencySpanParameters>(); set => SetValue(value); }

        #region Property UseLowPassCutoffFrequencyAvailableValues

        /// <summary>
        /// Stored flag with no link to Model; it is set from outside and mirrored, negated, by
        /// UseAnyLowPassCutoffFrequencyValue.
        /// </summary>
        public bool UseLowPassCutoffFrequencyAvailableValues { get => GetValue<bool>(); set => SetValue(value); }

        #endregion

        #region Property UseAnyLowPassCutoffFrequencyValue

        /// <summary>
        /// Always the inverse of the flag it depends on; for example, it is false when
        /// UseLowPassCutoffFrequencyAvailableValues is true.
        /// </summary>
        [DependsOnProperty(nameof(UseLowPassCutoffFrequencyAvailableValues))]
        public bool UseAnyLowPassCutoffFrequencyValue => !UseLowPassCutoffFrequencyAvailableValues;

        #endregion

        #region Property LowPassCutoffFrequencyAvailableValues

        /// <summary>
        /// Value list set from outside; nothing in this class filters it or checks it against
        /// Model.
        /// </summary>
        public IEnumerable<PhysicalValue> LowPassCutoffFrequencyAvailableValues { get => GetValue<IEnumerable<PhysicalValue>>(); set => SetValue(value); }

        #endregion

        #region Property UseHighPassCutoffFrequencyAvailableValues

        public bool UseHighPassCutoffFrequencyAvailableValues { get => GetValue<bool>(); set => SetValue(value); }

        #endregion

        #region Property UseAnyHighPassCutoffFrequencyValue

        /// <summary>
        /// Inverse of UseHighPassCutoffFrequencyAvailableValues, like its low-pass counterpart.
        /// </summary>
        [DependsOnProperty(nameof(UseHighPassCutoffFrequencyAvailableValues))]
        public bool UseAnyHighPassCutoffFrequencyValue => !UseHighPassCutoffFrequencyAvailableValues;

        #endregion

        #region Property HighPassCutoffFrequencyAvailableValues

        public IEnumerable<PhysicalValue> HighPassCutoffFrequencyAvailableValues { get => GetValue<IEnumerable<PhysicalValue>>(); set => SetValue(value); }

        #endregion

        #region Property DisplayHighPassCutoffFrequency

        /// <summary>
        /// Stored flag independent of HighPassEnabled; setting one does not change the other.
        /// </summary>
        public bool DisplayHighPassCutoffFrequency { get => GetValue<bool>(); set => SetValue(value); }

        #endregion
    }
}
