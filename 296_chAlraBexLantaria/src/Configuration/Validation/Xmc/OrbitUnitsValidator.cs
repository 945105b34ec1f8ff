/*
 * Requires the X and Y processing blocks of a dual shaft relative block to report equal time
 * domain physical quantities. Any other node type throws.
 */
using System;
using System.Reflection;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Configuration.Xmc;

namespace ch.AlraBex.Lantaria.Configuration.Validation.Xmc;

public class OrbitUnitsValidator : Validator
{
    public override Boolean IsValid( IConfigurationNode configurationNode, PropertyInfo property )
    {
        XmcDualShaftRelativeProcessingBlock oiProcessingBlock = configurationNode as XmcDualShaftRelativeProcessingBlock;

        if ( oiProcessingBlock != null )
        {
            // If either block is missing, the pair cannot be compared, so the check passes instead
            // of failing.
            if ( ( oiProcessingBlock.XProcessingBlock == null ) || ( oiProcessingBlock.YProcessingBlock == null ) )
            {
                return true;
            }

            // Each block is asked for its own time domain quantity, so the two blocks' reported
            // quantities are compared, not the validated property.
            PhysicalQuantity xPhysQuant = oiProcessingBlock.XProcessingBlock.GetTimeDomainPhysicalQuantity();
            PhysicalQuantity yPhysQuant = oiProcessingBlock.YProcessingBlock.GetTimeDomainPhysicalQuantity();

            if ( ( xPhysQuant == null ) || ( yPhysQuant == null ) )
            {
                return true;
            }

            return xPhysQuant.Equals( yPhysQuant );
        }

        throw new ArgumentException( _Sources.Networks.XmcConfiguration.RES_XMCConfiguration.DFSOLMORVRTFDSONOWEONSTSFXT );
    }
}
