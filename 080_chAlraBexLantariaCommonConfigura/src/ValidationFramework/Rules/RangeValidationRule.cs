/*
 * Fails a node when a comparable property falls outside a range. The two boundaries are either
 * fixed values or are read from the node when it is validated. They may be given in either order:
 * GetMinMax sorts them on each call and carries each boundary's inclusion flag with it. Both
 * Validate and the message arguments use that sorted result. A null value is not checked and
 * passes.
 */
using System;
using System.Linq.Expressions;
using ch.AlraBex.Lantaria.Localization.Common;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using IConfigurationValidable = ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework.IConfigurationValidable;
namespace ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;

public class RangeValidationRule<T, TRange> : ValidationRule<T, TRange>
        where T : IConfigurationValidable
        where TRange : IComparable
{
    /// <summary>
    /// These fixed values are used only when the matching getter below is null.
    /// </summary>
    private readonly TRange _boundary1;
    private readonly TRange _boundary2;
    private readonly bool _includeBoundary1;
    private readonly bool _includeBoundary2;

    /// <summary>
    /// When set, these getters take precedence over the fixed boundaries and are called each time
    /// the range is needed.
    /// </summary>
    private Func<T, TRange> _boundary1Getter;
    private Func<T, TRange> _boundary2Getter;

    public RangeValidationRule(
            ValidationResultLevel level,
            Expression<Func<T, TRange>> valueGetter,
            TRange boundary1,
            TRange boundary2,
            bool includeBoundary1 = true,
            bool includeBoundary2 = true,
            Func<T, string> errorTemplate = null,
            Func<T, bool> isApplicable = null,
            Expression<Func<T, object>> propertyChainGetterOverride = null)
            : base(
                level,
                errorTemplate ?? (_ => ValidationRule.IsNotInRangeValidation_DefaultMessage),
                valueGetter,
                isApplicable,
                propertyChainGetterOverride)
    {
        _boundary1 = boundary1;
        _boundary2 = boundary2;
        _includeBoundary1 = includeBoundary1;
        _includeBoundary2 = includeBoundary2;
    }

    /// <summary>
    /// Chains to the fixed-boundary constructor with default values. GetMinMax ignores those
    /// defaults because the getters set here take precedence.
    /// </summary>
    public RangeValidationRule(
            ValidationResultLevel level,
            Expression<Func<T, TRange>> valueGetter,
            Func<T, TRange> boundary1Getter,
            Func<T, TRange> boundary2Getter,
            bool includeBoundary1 = true,
            bool includeBoundary2 = true,
            Func<T, string> errorTemplate = null,
            Func<T, bool> isApplicable = null,
            Expression<Func<T, object>> propertyChainGetterOverride = null)
            : this(
                level,
                valueGetter,
                default(TRange),
                default(TRange),
                includeBoundary1,
                includeBoundary2,
                errorTemplate,
                isApplicable,
                propertyChainGetterOverride)
    {
        _boundary1Getter = boundary1Getter;
        _boundary2Getter = boundary2Getter;
    }

    public override bool Validate(T validable, ValidationContext validationContext, out ValidationResult error)
    {
        TRange value = ValueGetter(validable);
        // A missing value passes; only a present value is range-checked.
        if (value == null)
        {
            error = null;
            return true;
        }
        (TRange min, TRange max, bool minIsIncluded, bool maxIsIncluded) = GetMinMax(validable);

        // The upper bound is tested first. An excluded bound also rejects equality, so with max 10
        // excluded, 10 fails and 9 passes.
        if (maxIsIncluded)
        {
            if (value.CompareTo(max) > 0)
            {
                error = GenerateResult(validable);
                return false;
            }
        }
        else if (value.CompareTo(max) >= 0)
        {
            error = GenerateResult(validable);
            return false;
        }

        // The lower bound is tested the same way: with min 1 included, 1 passes and 0 fails.
        if (minIsIncluded)
        {
            if (value.CompareTo(min) < 0)
            {
                error = GenerateResult(validable);
                return false;
            }
        }
        else if (value.CompareTo(min) <= 0)
        {
            error = GenerateResult(validable);
            return false;
        }

        error = null;
        return true;
    }

    protected override void PopulateErrorMessageArgument(T validable, ValidationResultSource validationSource, ValidationResultSource valueSource, System.Collections.Generic.List<object> errorMessageArguments)
    {
        base.PopulateErrorMessageArgument(validable, validationSource, valueSource, errorMessageArguments);
        (TRange min, TRange max, bool minIsIncluded, bool maxIsIncluded) = GetMinMax(validable);
        // After the base's three arguments, indices 3 and 4 hold the sorted bounds. A range given
        // as 10 and 1 is reported as 1 then 10.
        errorMessageArguments.Add(min.ToString());
        errorMessageArguments.Add(max.ToString());
    }

    private (TRange min, TRange max, bool minIsIncluded, bool maxIsIncluded) GetMinMax(T validable)
    {
        TRange boundary2 = _boundary2Getter != null ? _boundary2Getter(validable) : _boundary2;

        TRange boundary1 = _boundary1Getter != null ? _boundary1Getter(validable) : _boundary1;
        TRange min;
        TRange max;
        bool minIsIncluded;
        bool maxIsIncluded;
        // Example: boundary1 = 10 excluded and boundary2 = 1 included give min 1 included and max
        // 10 excluded. Equal boundaries keep the given order.
        if (boundary1.CompareTo(boundary2) > 0)
        {
            min = boundary2;
            minIsIncluded = _includeBoundary2;
            max = boundary1;
            maxIsIncluded = _includeBoundary1;
        }
        else
        {
            min = boundary1;
            minIsIncluded = _includeBoundary1;
            max = boundary2;
            maxIsIncluded = _includeBoundary2;
        }

        return (min, max, minIsIncluded, maxIsIncluded);
    }
}
