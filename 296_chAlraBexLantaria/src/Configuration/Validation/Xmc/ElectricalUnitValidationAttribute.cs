/*
 * Attribute that ties a property to ElectricalUnitValidator with a result level chosen by the
 * caller. The one-argument constructor falls back to a fixed message resource key. The message
 * gets the electrical units group of the node as its argument.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;

namespace ch.AlraBex.Lantaria.Configuration.Validation.Xmc;

public class ElectricalUnitValidationAttribute : ValidationAttribute
{
    public ElectricalUnitValidationAttribute( string resultMessageGuid, ValidationResultLevel level ) : base( resultMessageGuid, level ) { }

    public ElectricalUnitValidationAttribute( ValidationResultLevel level )
            : this( _Sources.Networks.Xmc.RES_XMC.EFDLMRHHWTLKOUXMHGENDLRMJXIE, level ) { }

    public override Validator GetValidator()
    {
        return new ElectricalUnitValidator();
    }

    /// <summary>
    /// Uses the same helper as the validator, so the message names the group the property was
    /// compared against.
    /// </summary>
    protected override IEnumerable<Object> GetSpecificMessageArguments( IConfigurationNode configurationNode, System.Reflection.PropertyInfo property )
    {
        return new Object[] { ElectricalUnitValidator.GetUnitsGroup( configurationNode ) };
    }
}
