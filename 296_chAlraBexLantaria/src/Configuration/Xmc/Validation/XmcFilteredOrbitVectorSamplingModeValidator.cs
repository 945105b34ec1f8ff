using System.Reflection;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;

namespace ch.AlraBex.Lantaria.Configuration.Xmc.Validation
{
  public class XmcFilteredOrbitVectorSamplingModeValidation : ValidationAttribute
  {
    public XmcFilteredOrbitVectorSamplingModeValidation(ValidationResultLevel level) : base(XmcValidationMessages.OrbitVectorInvalidSamplingMode, level) { }

    public override Validator GetValidator()
    {
      return new XmcFilteredOrbitVectorSamplingModeValidator();
    }
  }

  public class XmcFilteredOrbitVectorSamplingModeValidator : XmcFilteredOrbitVectorValidator
  {
    public override bool IsValid(IConfigurationNode configurationNode, PropertyInfo property)
    {
      // With no entity or processing block there is nothing to check, so the node is valid.
      // Otherwise only SamplingMode.OrderTracked is accepted.
      return !TryGetProcessingBlock(configurationNode, property, out var entity) || entity.SamplingSettings.Mode == SamplingMode.OrderTracked;
    }
  }
} 
