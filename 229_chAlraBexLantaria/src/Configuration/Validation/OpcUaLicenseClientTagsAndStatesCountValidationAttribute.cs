/*
 * Attribute that attaches the licence count check to a property, reports failures as activation
 * errors, and passes the allowed count into the message.
 */
using System.Collections.Generic;
using System.Reflection;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.Licensing;
using ch.AlraBex.Lantaria.Opc.Licensing;
using ch.AlraBex.Lantaria.OpcUa.Client.Configuration.StateEntities;
namespace ch.AlraBex.Lantaria.Configuration.Validation;

public class OpcUaLicenseClientTagsAndStatesCountValidationAttribute : ValidationAttribute
{
    public OpcUaLicenseClientTagsAndStatesCountValidationAttribute(string resultMessageGuid)
        : base(resultMessageGuid)
    {
        // Exceeding the licence is reported as an activation error, not as a plain error.
        base.Level = ValidationResultLevel.ActivationError;
    }

    public override Validator GetValidator()
    {
        return new OpcUaLicenseClientTagAndStateCountValidator();
    }

    protected override IEnumerable<object> GetSpecificMessageArguments(IConfigurationNode configurationNode, PropertyInfo property)
    {
        // The single message argument is the licensed count, so the text can tell the user the
        // limit.
        return new object[1]
        {
            OpcUaLicenseClientTagAndStateCountValidator.GetAllowedClientTagAndStateCount()
        };
    }
}
