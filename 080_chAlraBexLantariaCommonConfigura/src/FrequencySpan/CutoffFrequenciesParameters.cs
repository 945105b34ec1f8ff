/*
 * Holds the enable flags and cutoff frequencies for a high-pass and a low-pass filter. Each
 * property reads and writes through the inherited GetValue and SetValue. A static persistence
 * definition maps the four properties by name to getters and setters, and supplies the
 * parameterless constructor used to create an instance when reading them back. Validation is
 * declared in two places. An attribute compares the low-pass cutoff with the high-pass cutoff only
 * when both filters are on. GetValidationRules builds a rule set that requires each enabled
 * filter's cutoff to be non-null and orders the two cutoffs when both are enabled.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using IConfigurationValidable = ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework.IConfigurationValidable;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework;

namespace ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan;

/// <summary>
/// Parameters to configure the frequency-span signal processing mode.
/// </summary>
public class CutoffFrequenciesParameters : ConfigurationNodeChild, IConfigurationValidable, IDefinedObject
{
    #region Public Fields and Auto-Properties

    /// <summary>
    /// Persistance Schema definition
    /// </summary>
    public static readonly PersistedElementDefinition<CutoffFrequenciesParameters> PersistanceDefinition =
        new(typeof(CutoffFrequenciesParameters).FullName,
            new IPropertyDefinition<CutoffFrequenciesParameters>[]
            {
            new ObjectDefinition<CutoffFrequenciesParameters, bool>(
                $"{nameof(HighPassEnabled)}",
                parameters => parameters.HighPassEnabled,
                (parameters, highPassCutOffFrequencyEnabled) => parameters.HighPassEnabled = highPassCutOffFrequencyEnabled),
            new ObjectDefinition<CutoffFrequenciesParameters, bool>(
                $"{nameof(LowPassEnabled)}",
                parameters => parameters.LowPassEnabled,
                (parameters, lowPassCutOffFrequencyEnabled) => parameters.LowPassEnabled = lowPassCutOffFrequencyEnabled),
            new ObjectDefinition<CutoffFrequenciesParameters, PhysicalValue>(
                $"{nameof(LowPassCutOffFrequency)}",
                parameters => parameters.LowPassCutOffFrequency,
                (parameters, lowPassCutOffFrequency) =>
                    parameters.LowPassCutOffFrequency = lowPassCutOffFrequency),
            new ObjectDefinition<CutoffFrequenciesParameters, PhysicalValue>(
                $"{nameof(HighPassCutOffFrequency)}",
                parameters => parameters.HighPassCutOffFrequency,
                (parameters, highPassCutOffFrequency) =>
                    parameters.HighPassCutOffFrequency = highPassCutOffFrequency),
            },
            () => new CutoffFrequenciesParameters());

    /// <summary>
    /// Persistance Schema definition
    /// </summary>
    public virtual IElementDefinition ElementDefinition
    {
        // Returns the single static definition, so every instance reports the same schema unless a
        // subclass overrides this property.
        get { return PersistanceDefinition; }
    }

    /// <summary>
    /// Gets or sets whether the high-pass filter is applied on the speed-sampled signal.
    /// </summary>
    public virtual bool HighPassEnabled
    {
        get { return GetValue<bool>(); }
        set { SetValue(value); }
    }

    /// <summary>
    /// Gets or sets whether the low-pass filter is applied on the speed-sampled signal.
    /// </summary>
    public virtual bool LowPassEnabled
    {
        get { return GetValue<bool>(); }
        set { SetValue(value); }
    }


    /// <summary>
    /// Gets or sets the low-pass filter high cut-off frequency. Parameter is ignored if the filter is disabled.
    /// </summary>
    [ComparePhysicalValueValidation(nameof(HighPassCutOffFrequency), ch.AlraBex.Lantaria.Validation.ValueComparisonType.Greater, nameof(IsValidationApplicable))]
    [LocalizedDisplayName(typeof(Base), nameof(Base.LowPassCutOffFrequency_Name))]
    public virtual PhysicalValue LowPassCutOffFrequency
    {
        get { return GetValue<PhysicalValue>(); }
        set { SetValue(value); }
    }

    /// <summary>
    /// The comparison attribute on LowPassCutOffFrequency names this property as its applicability
    /// condition. For example, with the high-pass filter on and the low-pass filter off, this
    /// yields false and the comparison between the two cutoffs is skipped.
    /// </summary>
    public bool IsValidationApplicable => LowPassEnabled && HighPassEnabled;

    /// <summary>
    /// Gets or sets the high-pass filter low cut-off frequency. Parameter is ignored if the filter is disabled.
    /// </summary>
    [LocalizedDisplayName(typeof(Base), nameof(Base.HighPassCutOffFrequency_Name))]
    public virtual PhysicalValue HighPassCutOffFrequency
    {
        get { return GetValue<PhysicalValue>(); }
        set { SetValue(value); }
    }

    /// <summary>
    /// Always true, whatever the filter flags are.
    /// </summary>
    public bool IsActive => true;
    #endregion

    #region Constructors

    /// <summary>
    /// Each cutoff is stored as the result of Clone rather than the caller's object. A null
    /// argument stays null, and validation rejects it only when the matching filter is enabled.
    /// </summary>
    public CutoffFrequenciesParameters(bool highPassEnabled, PhysicalValue highPassCutOffFrequency, bool lowPassEnabled, PhysicalValue lowPassCutOffFrequency)
    {
        HighPassEnabled = highPassEnabled;
        HighPassCutOffFrequency = highPassCutOffFrequency?.Clone();
        LowPassEnabled = lowPassEnabled;
        LowPassCutOffFrequency = lowPassCutOffFrequency?.Clone();
    }

    /// <summary>
    /// Empty constructor required by generic type constraint
    /// </summary>
    public CutoffFrequenciesParameters()
    {
        // Empty constructor required by generic type constraint
    }

    #endregion

    #region Public Methods

    public ValidationRuleSet GetValidationRules()
    {
        // Uses the runtime type, so an instance of a subclass registers its rule set under the
        // subclass type rather than this class.
        var containerType = GetType();

        // All three rules report at ActivationError level, and each is gated by a predicate on the
        // flags. For example, HighPassEnabled true with a null high-pass cutoff fails the first
        // rule. With both filters enabled, the high-pass cutoff is compared as Less against the
        // low-pass cutoff, so a 100 high-pass value with a 50 low-pass value fails.
        var validationRulesFormStartSpeed = new IValidationRule[]
        {
            new IsNotNullValidationRule<CutoffFrequenciesParameters, PhysicalValue>(ValidationResultLevel.ActivationError, nameof(CutoffFrequenciesParameters.HighPassCutOffFrequency), p => p.HighPassEnabled),
            new IsNotNullValidationRule<CutoffFrequenciesParameters, PhysicalValue>(ValidationResultLevel.ActivationError, nameof(CutoffFrequenciesParameters.LowPassCutOffFrequency), p => p.LowPassEnabled),
            new ValueComparisonValidationRule<CutoffFrequenciesParameters>(ValidationResultLevel.ActivationError, nameof(CutoffFrequenciesParameters.HighPassCutOffFrequency), nameof(CutoffFrequenciesParameters.LowPassCutOffFrequency), ValidationFramework.Rules.ValueComparisonType.Less,
                p => p.HighPassEnabled && p.LowPassEnabled),
        };

        return new ValidationRuleSet(containerType, validationRulesFormStartSpeed);
    }

    [SuppressMessage("ReSharper", "CoVariantArrayConversion")]
    public IEnumerable<IConfigurationValidable> GetChildren()
    {
        // Has no nested validable nodes, so validation does not descend below this object.
        return Array.Empty<IConfigurationValidable>();
    }

    #endregion

    #region Overriden Methods

    public override string ToString()
    {
        var sb = new System.Text.StringBuilder();
        sb.Append(@"{");
        sb.Append(@"HighPass=");
        // An enabled filter prints its cutoff value and a disabled one prints the word disabled,
        // whatever cutoff is stored. For example, with the high-pass filter off the text starts
        // with {HighPass=disabled, LowPass= and is followed by the low-pass part.
        sb.Append(HighPassEnabled ? HighPassCutOffFrequency : @"disabled");
        sb.Append(@", LowPass=");
        sb.Append(LowPassEnabled ? LowPassCutOffFrequency : @"disabled");

        return sb.ToString();
    }
    #endregion
}
