/*
 * Fails a configuration node when a property's value equals a reference value read from the same
 * node, and adds message arguments that name that reference. The base class compiles the checked
 * getter. This class compiles the reference getter and keeps the reference's property chain, so
 * the message can say where the reference is defined. The base fills the message arguments before
 * it reads the template, so the template is chosen inside the argument step.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using ch.AlraBex.Lantaria.Localization.Common;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using IConfigurationValidable = ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework.IConfigurationValidable;
namespace ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;

public class NotEqualsValidationRule<T, TProperty> : ValidationRule<T, TProperty>
        where T : IConfigurationValidable
{
    private readonly Func<T, string> _errorTemplate;
    private readonly Func<T, TProperty> _valueGetterReference;
    private readonly List<PropertyInfo> _otherPropertiesChain;

    public NotEqualsValidationRule(
            ValidationResultLevel level,
            Expression<Func<T, TProperty>> valueGetter,
            Expression<Func<T, TProperty>> valueGetterReference,
            Func<T, string> errorTemplate = null,
            Func<T, bool> isApplicable = null,
            Expression<Func<T, object>> propertyChainGetterOverride = null)
            : base(level, errorTemplate, valueGetter, isApplicable, propertyChainGetterOverride)
    {
        _errorTemplate = errorTemplate;
        _valueGetterReference = valueGetterReference.Compile();
        // The chain runs from root to leaf: for x => x.A.B it is [A, B]. It is empty when the
        // reference is not a property access.
        _otherPropertiesChain = ExtractPropertiesChain(valueGetterReference);
    }

    public override bool Validate(T validable, ValidationContext validationContext, out ValidationResult error)
    {
        TProperty left = ValueGetter(validable);
        TProperty right = _valueGetterReference(validable);
        // Two null values count as equal; a null on one side only counts as different.
        if (EqualityComparer<TProperty>.Default.Equals(left, right))
        {
            error = GenerateResult(validable);
            return false;
        }
        else
        {
            error = null;
            return true;
        }
    }

    protected override void PopulateErrorMessageArgument(T validable, ValidationResultSource validationSource, ValidationResultSource valueSource, List<object> errorMessageArguments)
    {
        base.PopulateErrorMessageArgument(validable, validationSource, valueSource, errorMessageArguments);

        // Arguments 0 to 2 come from the base. Index 3 is the reference value as text, or empty
        // when that value is null.
        errorMessageArguments.Add(_valueGetterReference(validable)?.ToString() ?? string.Empty);

        // Index 4 names the reference by its last two properties. For a chain [A, B, C] it reads
        // B, then the separator, then C.
        if (_otherPropertiesChain.Count > 1)
        {
            int lastIndex = _otherPropertiesChain.Count;
            errorMessageArguments.Add(
                    $"{GetLocalizedName(_otherPropertiesChain[lastIndex - 2])}{LantariaLocalizationHelper.SeparatorChar}{GetLocalizedName(_otherPropertiesChain[lastIndex - 1])}");
        }
        else if (_otherPropertiesChain.Count == 1)
        {
            errorMessageArguments.Add($"{GetLocalizedName(_otherPropertiesChain[0])}");
        }
        else
        {
            errorMessageArguments.Add(string.Empty);
        }

        // This runs before the base reads ErrorTemplate, so the choice made here is the one used.
        // With no caller template, the defined-in suffix is added only when the reference has a
        // property name to show.
        if (_errorTemplate != null)
        {
            ErrorTemplate = _errorTemplate;
        }
        else if (_otherPropertiesChain.Count > 0)
        {
            ErrorTemplate = _ =>
                    ValidationRule.IsValueNotEqualsReferenceValidation_DefaultMessage +
                    ValidationRule.DefinedInSuffixValidation_DefaultMessage;
        }
        else
        {
            ErrorTemplate = _ => ValidationRule.IsValueNotEqualsReferenceValidation_DefaultMessage;
        }
    }
}
