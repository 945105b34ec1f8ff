/*
 * Checks a string property's length against an optional minimum and an optional maximum, both
 * inclusive. It picks a too-short or a too-long message depending on which limit failed. One
 * template property serves both failures, so Validate sets ErrorTemplate just before each
 * GenerateResult call, which reads it.
 */
using System;
using System.Linq.Expressions;
using ch.AlraBex.Lantaria.Localization.Common;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using IConfigurationValidable = ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework.IConfigurationValidable;
namespace ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;

public class StringLengthValidationRule<T> : ValidationRule<T, string>
        where T : IConfigurationValidable
{
    /// <summary>
    /// A null limit means that side is unbounded.
    /// </summary>
    private readonly int? _minimumLength;
    private readonly int? _maximumLength;
    private readonly Func<T, string> _stringTooShortErrorTemplate;
    private readonly Func<T, string> _stringTooLongErrorTemplate;


    /// <summary>
    /// The base gets no template because none is fixed until a check fails.
    /// </summary>
    public StringLengthValidationRule(
            ValidationResultLevel level,
            Expression<Func<T, string>> valueGetter,
            int? minimumLength,
            int? maximumLength,
            Func<T, string> stringTooShortErrorTemplate = null,
            Func<T, string> stringTooLongErrorTemplate = null,
            Func<T, bool> isApplicable = null,
            Expression<Func<T, object>> propertyChainGetterOverride = null)
            : base(
                level,
                null,
                valueGetter,
                isApplicable,
                propertyChainGetterOverride)
    {
        _minimumLength = minimumLength;
        _maximumLength = maximumLength;
        _stringTooShortErrorTemplate = stringTooShortErrorTemplate;
        _stringTooLongErrorTemplate = stringTooLongErrorTemplate;
    }

    public override bool Validate(T validable, ValidationContext validationContext, out ValidationResult error)
    {
        string value = ValueGetter(validable);
        // A null string fails as too short even when no minimum is set.
        if (value == null)
        {
            ErrorTemplate = _stringTooShortErrorTemplate ?? (_ => ValidationRule.StringTooShortValidation_DefaultMessage);
            error = GenerateResult(validable);
            return false;
        }

        // Both limits are inclusive: with a minimum of 3 and a maximum of 5, lengths 3 to 5 pass,
        // while 2 and 6 fail.
        if (_minimumLength.HasValue && value.Length < _minimumLength)
        {
            ErrorTemplate = _stringTooShortErrorTemplate ?? (_ => ValidationRule.StringTooShortValidation_DefaultMessage);
            error = GenerateResult(validable);
            return false;
        }

        if (_maximumLength.HasValue && value.Length > _maximumLength)
        {
            ErrorTemplate = _stringTooLongErrorTemplate ?? (_ => ValidationRule.StringTooLongValidation_DefaultMessage);
            error = GenerateResult(validable);
            return false;
        }
        else
        {
            error = null;
            return true;
        }
    }

    protected override void PopulateErrorMessageArgument(T validable, ValidationResultSource validationSource, ValidationResultSource valueSource, System.Collections.Generic.List<object> errorMessageArguments)
    {
        base.PopulateErrorMessageArgument(validable, validationSource, valueSource, errorMessageArguments);

        // Indices 3 and 4 hold the limits as given, with null for an unset one.
        errorMessageArguments.Add(_minimumLength);
        errorMessageArguments.Add(_maximumLength);
    }
}
