/*
 * Passes when the property value is not null.
 */
using System;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes
{
  public class NotNullValidator : Validator
  {
    private static readonly Logger _logger = LoggerProvider.GetLogger("SystemConfiguration");


    public override bool IsValid(IConfigurationNode configurationNode, PropertyInfo property)
    {
      try
      {
        return property.GetValue(configurationNode, null) != null;
      }
      catch (Exception ex)
      {
        // Any exception while reading the value, such as one from a throwing getter, is logged to
        // the SystemConfiguration logger and counts as invalid instead of stopping validation.
        _logger.Error(ex, "Error obtaining property value for validation.");
        return false;
      }
    }
  }
}
