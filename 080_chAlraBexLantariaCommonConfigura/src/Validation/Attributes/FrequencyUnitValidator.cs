/*
 * Checks that a Unit or PhysicalValue property uses a frequency unit group the definition allows:
 * plain frequency when FixFrequencyUnitsAllowed is set, and tracked frequency when
 * OrderTrackFrequencyUnitsAllowed is set.
 */
using System;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes
{
  public class FrequencyUnitValidator : Validator
  {
    private readonly IFrequencyUnitValidationDefinition m_definition;

    public FrequencyUnitValidator(IFrequencyUnitValidationDefinition definition)
    {
      m_definition = definition;
    }

    public override bool IsValid(IConfigurationNode configurationNode, PropertyInfo property)
    {
      Unit unit = null;
      // The declared property type must be exactly Unit or PhysicalValue. Any other declared type
      // throws ArgumentException.
      if (property.PropertyType.Equals(typeof(Unit)))
      {
        unit = (Unit)property.GetValue(configurationNode, null);
      }
      else if (property.PropertyType.Equals(typeof(PhysicalValue)))
      {
        var physicalValue = (PhysicalValue)property.GetValue(configurationNode, null);
        if (physicalValue != null)
        {
          unit = physicalValue.Unit;
        }
        else
        {
          return false;
        }
      }
      else
      {
        throw new ArgumentException("Frequency Unit Validation can only be applied to propterties of type Unit or PhysicalValue");
      }

      // A missing unit or PhysicalValue fails here, unlike the null-passing validators. With both
      // flags false, every unit fails.
      if (unit == null)
        return false;

      // Fixed frequency units pass where the definition allows them, order-track units likewise.
      if ((m_definition.FixFrequencyUnitsAllowed
          && unit.UnitsGroup.Equals(SystemUnitsProvider.UnitsGroups.Frequency))
          || (m_definition.OrderTrackFrequencyUnitsAllowed
          && unit.UnitsGroup.Equals(SystemUnitsProvider.UnitsGroups.TrackedFrequency)))
        return true;
      else
        return false;
    }
  }
}
