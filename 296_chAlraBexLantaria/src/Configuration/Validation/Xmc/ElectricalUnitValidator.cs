/*
 * Checks that a property holding a unit, physical value or physical quantity belongs to the same
 * units group as the electrical physical quantity of its processing block. GetUnitsGroup is shared
 * with ElectricalUnitValidationAttribute, which puts that group into the result message.
 */
using System;
using System.Reflection;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Configuration.Xmc;

namespace ch.AlraBex.Lantaria.Configuration.Validation.Xmc;

public class ElectricalUnitValidator : Validator
{
    public override Boolean IsValid( IConfigurationNode configurationNode, PropertyInfo property )
    {
        UnitsGroup electricalUnitsGroup = GetUnitsGroup( configurationNode );
        // With no electrical quantity on the block there is nothing to compare against, so the
        // property passes.
        if ( electricalUnitsGroup == null )
        {
            return true;
        }

        Object configurationNodeProperty = property.GetValue( configurationNode, null );
        if ( configurationNodeProperty == null )
        {
            return true;
        }

        UnitsGroup propertyUnitsGroup;
        // Each supported property type reaches its units group by a different path; a
        // PhysicalValue goes through its Unit. Any other type throws NotSupportedException.
        if ( configurationNodeProperty is Unit )
        {
            propertyUnitsGroup = ( (Unit)configurationNodeProperty ).UnitsGroup;
        }
        else if ( configurationNodeProperty is PhysicalValue )
        {
            propertyUnitsGroup = ( (PhysicalValue)configurationNodeProperty ).Unit.UnitsGroup;
        }
        else if ( configurationNodeProperty is PhysicalQuantity )
        {
            propertyUnitsGroup = ( (PhysicalQuantity)configurationNodeProperty ).UnitsGroup;
        }
        else
        {
            throw new NotSupportedException();
        }

        return electricalUnitsGroup.Equals( propertyUnitsGroup );
    }

    internal static UnitsGroup GetUnitsGroup( IConfigurationNode configurationNode )
    {
        // The node must be an XmcProcessingBlock; any other node makes this cast throw
        // InvalidCastException.
        PhysicalQuantity electricalQuantity = ( (XmcProcessingBlock)configurationNode ).ElectricalPhysicalQuantity;
        if ( electricalQuantity == null )
        {
            return null;
        }

        return electricalQuantity.UnitsGroup;
    }
}
