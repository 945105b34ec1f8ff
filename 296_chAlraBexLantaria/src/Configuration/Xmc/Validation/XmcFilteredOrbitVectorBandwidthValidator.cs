/*
 * Pairs a validation attribute, which carries the OrbitVectorBandwidth message and a result level,
 * with the validator it creates through GetValidator. That validator accepts a property whose
 * orbit vector extraction has a band start matching its band stop.
 */
using System.Reflection;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;

namespace ch.AlraBex.Lantaria.Configuration.Xmc.Validation
{
  public class XmcFilteredOrbitVectorBandwidthValidation : ValidationAttribute
  {
    public XmcFilteredOrbitVectorBandwidthValidation(ValidationResultLevel level) : base(XmcValidationMessages.OrbitVectorBandwidth, level) { }

    public override Validator GetValidator()
    {
      return new XmcFilteredOrbitVectorBandwidthValidator();
    }
  }

  public class XmcFilteredOrbitVectorBandwidthValidator : XmcFilteredOrbitVectorValidator
  {
    public override bool IsValid(IConfigurationNode configurationNode, PropertyInfo property)
    {
      // A missing entity or extraction counts as valid, so only a present extraction is checked,
      // using AlmostEquals rather than exact equality.
      return !TryGetExtraction(configurationNode, property, out var entity) || entity.BandStart.AlmostEquals(entity.BandStop);
    }
  }
} 
