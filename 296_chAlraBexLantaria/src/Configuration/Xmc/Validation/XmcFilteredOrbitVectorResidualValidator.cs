/*
 * Pairs a validation attribute, which carries the OrbitVectorResidual message and a result level,
 * with a validator that rejects an orbit vector extraction whose Residual flag is set.
 */
using System.Reflection;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;

namespace ch.AlraBex.Lantaria.Configuration.Xmc.Validation
{
  public class XmcFilteredOrbitVectorResidualValidation : ValidationAttribute
  {
    public XmcFilteredOrbitVectorResidualValidation(ValidationResultLevel level) : base(XmcValidationMessages.OrbitVectorResidual, level) { }

    public override Validator GetValidator()
    {
      return new XmcFilteredOrbitVectorResidualValidator();
    }
  }

  public class XmcFilteredOrbitVectorResidualValidator : XmcFilteredOrbitVectorValidator
  {
    public override bool IsValid(IConfigurationNode configurationNode, PropertyInfo property)
    {
      // No entity or extraction means valid; otherwise Residual true fails and false passes.
      return !TryGetExtraction(configurationNode, property, out var entity) || !entity.Residual;
    }
  }
} 
