/*
 * Declares attributes that mark a configuration property for comparison against a fixed reference
 * with a LogicalOperation. Each attribute stores the reference and the operator, and GetValidator
 * hands both to a new ComparisonValidator that performs the check. The attribute itself only
 * supplies the message key, the level and the message arguments. The subclasses differ in how the
 * reference arrives: PhysicalValue, TimeSpan and PhysicalQuantity references are strings that
 * become objects when the attribute is constructed, while float, int and byte references are
 * stored boxed.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes
{
  public class ComparisonValidationAttribute : ValidationAttribute
  {
    /// <summary>
    /// Passed unchanged to each validator created here, so its runtime type must suit the property
    /// value's Equals and CompareTo.
    /// </summary>
    private readonly object _reference;

    private readonly LogicalOperation _operator;


    public ComparisonValidationAttribute(object reference, LogicalOperation logicalOperator, string resultMessageGuid, ValidationResultLevel level)
      : base(resultMessageGuid, level)
    {
      _reference = reference;
      _operator = logicalOperator;
    }

    /// <summary>
    /// Uses the IDS_REFERENCE_LIMIT message key.
    /// </summary>
    public ComparisonValidationAttribute(object reference, LogicalOperation logicalOperator, ValidationResultLevel level)
      : this(reference, logicalOperator, "IDS_REFERENCE_LIMIT", level)
    { }

    public override Validator GetValidator()
    {
      return new ComparisonValidator(_reference, _operator);
    }

    #region Overrides of ValidationAttribute

    protected override IEnumerable<object> GetSpecificMessageArguments(IConfigurationNode configurationNode, PropertyInfo property)
    {
      // The positional arguments are the localized operator, the formatted reference and the
      // localized Invert() of the operator.
      return new[] { _operator.ToLocalizedString(), FormatReference(_reference, configurationNode, property), _operator.Invert().ToLocalizedString() };
    }

    #endregion

    /// <summary>
    /// Affects display only, since the validator still compares with the unformatted reference. A
    /// null reference shows as an empty string.
    /// </summary>
    protected virtual string FormatReference(object reference, IConfigurationNode configurationNode, PropertyInfo property)
    {
      if (reference == null)
        return string.Empty;

      return reference.ToString();
    }
  }


  public class PhysicalValueComparisonValidationAttribute : ComparisonValidationAttribute
  {
    /// <summary>
    /// PhysicalValue.Parse runs when the attribute instance is created, not on each validation.
    /// </summary>
    public PhysicalValueComparisonValidationAttribute(string reference, LogicalOperation logicalOperator, string resultMessageGuid, ValidationResultLevel level)
      : base(PhysicalValue.Parse(reference), logicalOperator, resultMessageGuid, level)
    { }


    public PhysicalValueComparisonValidationAttribute(string reference, LogicalOperation logicalOperator, ValidationResultLevel level)
      : base(PhysicalValue.Parse(reference), logicalOperator, level)
    { }


    #region Overrides of ComparisonValidationAttribute

    /// <summary>
    /// If both the property value and the reference are PhysicalValues of the same UnitsGroup, the
    /// reference is shown converted to the property's current Unit. Otherwise it is shown as
    /// parsed.
    /// </summary>
    protected override string FormatReference(object reference, IConfigurationNode configurationNode, PropertyInfo property)
    {
      object newReference = reference;

      var pv = property.GetValue(configurationNode, null) as PhysicalValue;
      var otherPv = reference as PhysicalValue;
      if (otherPv != null && pv != null && otherPv.Unit.UnitsGroup.Equals(pv.Unit.UnitsGroup))
        newReference = otherPv.ConvertTo(pv.Unit);

      return base.FormatReference(newReference, configurationNode, property);
    }

    #endregion
  }


  #region Application Specific Primitives

  public class TimeSpanComparisonValidationAttribute : ComparisonValidationAttribute
  {
    /// <summary>
    /// The reference uses the TimeSpan.Parse text format: "00:01:30" becomes 90 seconds, so with
    /// Less a shorter duration passes.
    /// </summary>
    public TimeSpanComparisonValidationAttribute(string reference, LogicalOperation logicalOperator, string resultMessageGuid, ValidationResultLevel level)
      : base(TimeSpan.Parse(reference), logicalOperator, resultMessageGuid, level)
    { }


    public TimeSpanComparisonValidationAttribute(string reference, LogicalOperation logicalOperator, ValidationResultLevel level)
      : base(TimeSpan.Parse(reference), logicalOperator, level)
    { }
  }

  #endregion

  #region .NET Primitives

  /// <summary>
  /// The reference stays a boxed float. A value of another numeric type never Equals it, and that
  /// type's CompareTo(object) throws ArgumentException for it, so the property must be float. The
  /// int and byte variants follow the same rule for their own types.
  /// </summary>
  public class SingleComparisonValidationAttribute : ComparisonValidationAttribute
  {
    public SingleComparisonValidationAttribute(float reference, LogicalOperation logicalOperator, string resultMessageGuid, ValidationResultLevel level)
      : base(reference, logicalOperator, resultMessageGuid, level)
    { }


    public SingleComparisonValidationAttribute(float reference, LogicalOperation logicalOperator, ValidationResultLevel level)
      : base(reference, logicalOperator, level)
    { }
  }

  public class Int32ComparisonValidationAttribute : ComparisonValidationAttribute
  {
    public Int32ComparisonValidationAttribute(int reference, LogicalOperation logicalOperator, string resultMessageGuid, ValidationResultLevel level)
      : base(reference, logicalOperator, resultMessageGuid, level)
    { }


    public Int32ComparisonValidationAttribute(int reference, LogicalOperation logicalOperator, ValidationResultLevel level)
      : base(reference, logicalOperator, level)
    { }
  }

  public class ByteComparisonValidationAttribute : ComparisonValidationAttribute
  {
    public ByteComparisonValidationAttribute(byte reference, LogicalOperation logicalOperator, string resultMessageGuid, ValidationResultLevel level)
      : base(reference, logicalOperator, resultMessageGuid, level)
    { }

    public ByteComparisonValidationAttribute(byte reference, LogicalOperation logicalOperator, ValidationResultLevel level)
      : base(reference, logicalOperator, level)
    { }
  }

  #endregion

  #region Lantaria primitive attributes

  public class PhysicalQuantityComparisonValidationAttribute : ComparisonValidationAttribute
  {
    /// <summary>
    /// PhysicalQuantity.Get resolves the string once at construction, and the validator then
    /// compares with that object.
    /// </summary>
    public PhysicalQuantityComparisonValidationAttribute(string reference, LogicalOperation logicalOperator, string resultMessageGuid, ValidationResultLevel level)
      : base(PhysicalQuantity.Get(reference), logicalOperator, resultMessageGuid, level)
    { }


    public PhysicalQuantityComparisonValidationAttribute(string reference, LogicalOperation logicalOperator, ValidationResultLevel level)
      : base(PhysicalQuantity.Get(reference), logicalOperator, level)
    { }
  }

  #endregion
}
