/*
 * Flags a frequency domain extraction on an Xmc16 card that holds phasor or vector entities, or
 * scalar entities whose output data type is Phase. The card type comes from
 * FeatureValidator.TryGetDevice. When no card type can be found, the check throws.
 */
using System;
using System.Reflection;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Configuration.Xmc;

namespace ch.AlraBex.Lantaria.Configuration.Validation.Xmc;

public class EntitiesFeatureValidator : Validator
{
    public override Boolean IsValid( IConfigurationNode configurationNode, PropertyInfo property )
    {
        FeatureValidator.Device device;
        if ( FeatureValidator.TryGetDevice( configurationNode, out device ) )
        {
            // Xmv16 and Xmvs16 cards accept every entity kind, so only Xmc16 nodes reach the
            // entity scan.
            if ( ( device == FeatureValidator.Device.Xmv16    )
                 || ( device == FeatureValidator.Device.Xmvs16 ) )
            {
                return true;
            }

            if ( !( configurationNode is XmcFrequencyDomainExtraction ) )
            {
                return true;
            }

            ItemCollection<XmcMachineStaticDataEntity> entities =
                    (ItemCollection<XmcMachineStaticDataEntity>)property.GetValue( configurationNode, null );

            // The first offending entity ends the scan with false; an empty collection passes.
            foreach ( XmcMachineStaticDataEntity entity in entities )
            {
                if ( entity is XmcMachinePhasorDataEntity
                     || entity is XmcMachineVectorDataEntity )
                {
                    return false;
                }

                if ( entity is XmcMachineScalarDataEntity scalarEntity )
                {
                    if ( scalarEntity.OutputDataType == XmcStaticDataEntityOutputDataType.Phase )
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        throw new NotSupportedException();
    }
}
