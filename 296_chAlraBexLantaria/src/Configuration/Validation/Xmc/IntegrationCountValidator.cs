/*
 * Checks that the units group of the input channel's sensitivity quantity can be multiplied by
 * time once per integration step of the principal processing. A missing processing, input channel
 * or sensitivity quantity passes. A node that is not an XmcDynamicProcessingBlock throws.
 */
using System;
using System.Reflection;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Configuration.Xmc;

namespace ch.AlraBex.Lantaria.Configuration.Validation.Xmc;

public class IntegrationCountValidator : Validator
{
    public IntegrationCountValidator() { }

    public override Boolean IsValid( IConfigurationNode configurationNode, PropertyInfo property )
    {
        if ( configurationNode is XmcDynamicProcessingBlock )
        {
            XmcDynamicProcessingBlock dynProcBlock = configurationNode as XmcDynamicProcessingBlock;
            if ( ( dynProcBlock.PrincipalProcessing != null )
                 && ( dynProcBlock.InputChannel != null )
                 && ( dynProcBlock.InputChannel.SensitivityPhysicalQuantity != null ) )
            {
                UnitsGroup ug = dynProcBlock.InputChannel.SensitivityPhysicalQuantity.UnitsGroup;
                // Worked case: an IntegrationCount of 2 turns group U into U·Time, then
                // U·Time·Time, failing as soon as one multiplication is not allowed. A count of 0
                // skips the loop and passes.
                for ( int i = 0; i < dynProcBlock.PrincipalProcessing.IntegrationCount; i++ )
                {
                    if ( ug.CanBeMultipliedBy( SystemUnitsProvider.UnitsGroups.Time ) )
                    {
                        ug = ug.MultiplyBy( SystemUnitsProvider.UnitsGroups.Time );
                    }
                    else
                    {
                        return false;
                    }
                }

                return true;
            }

            return true;
        }

        throw new ArgumentException( _Sources.Networks.XmcConfiguration.RES_XMCConfiguration.DFSOLMORVRTFFVKKBUHFEAQAFAXWYF );
    }
}
