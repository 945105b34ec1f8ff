/*
 * Pairs a validation attribute with a validator that requires two orbit vector properties of the
 * same node to have identical frequency extraction settings. The other property is given by name
 * and found by reflection on the node's runtime type, both to check it and to name it in the
 * message.
 */
using System.Collections.Generic;
using System.Reflection;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;

namespace ch.AlraBex.Lantaria.Configuration.Xmc.Validation
{
  public class XmcFilteredOrbitVectorComparisonValidation : ValidationAttribute
  {
    /// <summary>
    /// Property name passed unchanged to each validator the attribute creates.
    /// </summary>
    private readonly string m_otherProperty;

    public XmcFilteredOrbitVectorComparisonValidation(string otherProperty, string resultMessageGuid, ValidationResultLevel level) : base(resultMessageGuid, level)
    {
      m_otherProperty = otherProperty;
    }

    public override Validator GetValidator()
    {
      return new XmcFilteredOrbitVectorComparisonValidator(m_otherProperty);
    }

    /// <summary>
    /// Supplies the other property's display name as the single message argument.
    /// </summary>
    protected override IEnumerable<object> GetSpecificMessageArguments(IConfigurationNode configurationNode, PropertyInfo property)
    {
      // Searches public and non-public instance properties; GetProperty returns null when no
      // property has this name.
      var otherProperty = configurationNode.GetType().GetProperty(m_otherProperty, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);
      return new object[] { GetPropertyDisplayName(configurationNode, otherProperty) };
    }
  }

  public class XmcFilteredOrbitVectorComparisonValidator : XmcFilteredOrbitVectorValidator
  {
    private readonly string m_otherProperty;

    public XmcFilteredOrbitVectorComparisonValidator(string otherProperty)
    {
      m_otherProperty = otherProperty;
    }

    public override bool IsValid(IConfigurationNode configurationNode, PropertyInfo property)
    {
      var otherProperty = configurationNode.GetType().GetProperty(m_otherProperty, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);

      // Since && binds tighter than ||, the node is valid if either extraction is missing;
      // otherwise all seven settings must match. The other property is read only when the first
      // has an extraction. Static Equals compares exactly and treats two nulls as equal, unlike
      // the AlmostEquals in the bandwidth check.
      return !TryGetExtraction(configurationNode, property, out var extraction)
         || !TryGetExtraction(configurationNode, otherProperty, out var otherExtraction)
         || Equals(extraction.AddSidebands, otherExtraction.AddSidebands)
         && Equals(extraction.BandStart, otherExtraction.BandStart)
         && Equals(extraction.BandStop, otherExtraction.BandStop)
         && Equals(extraction.BandUnit, otherExtraction.BandUnit)
         && Equals(extraction.FrequencyLinesSelection, otherExtraction.FrequencyLinesSelection)
         && Equals(extraction.Rectifier, otherExtraction.Rectifier)
         && Equals(extraction.Residual, otherExtraction.Residual);
    }
  }
}
