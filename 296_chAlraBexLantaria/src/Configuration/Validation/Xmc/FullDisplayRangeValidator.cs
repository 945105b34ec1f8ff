/*
 * Checks that the maximum full display value of a static, waveform or spectrum data entity is
 * strictly above its minimum. Both values go through ConvertToReference before comparison, and a
 * missing one fails the check. Waveform, spectrum and machine static entities are checked only
 * when UseCustomFullDisplayValues is set. Any other node type throws.
 */
using System;
using System.Reflection;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Configuration.Xmc;

namespace ch.AlraBex.Lantaria.Configuration.Validation.Xmc;

public class FullDisplayRangeValidator : Validator
{
    public override Boolean IsValid( IConfigurationNode configurationNode, PropertyInfo property )
    {
        if ( configurationNode is XmcStaticDataEntity staticDataEntity )
        {
            // Starts as true so that a static entity which is not a machine entity is always
            // checked. For a machine entity the flag is replaced by UseCustomFullDisplayValues.
            Boolean isMachineStaticDataEntity = true;

            if ( configurationNode is XmcMachineStaticDataEntity )
            {
                isMachineStaticDataEntity = ( (XmcMachineStaticDataEntity)configurationNode ).UseCustomFullDisplayValues;
            }

            // Worked case: max 10 and min 10 give 10 > 10, which is false, so control falls
            // through to the final false. Max 10 and min 0 pass.
            if ( !isMachineStaticDataEntity
                 || ( ( staticDataEntity.MaxFullDisplayValue != null )
                      && ( staticDataEntity.MinFullDisplayValue != null )
                      && ( staticDataEntity.MaxFullDisplayValue.ConvertToReference().Value > staticDataEntity.MinFullDisplayValue.ConvertToReference().Value ) ) )
            {
                return true;
            }
        }
        else if ( configurationNode is XmcWaveformDataEntity waveformDataEntity )
        {
            if ( !waveformDataEntity.UseCustomFullDisplayValues
                 || ( ( waveformDataEntity.MaxFullDisplayValue != null )
                      && ( waveformDataEntity.MinFullDisplayValue != null )
                      && ( waveformDataEntity.MaxFullDisplayValue.ConvertToReference().Value > waveformDataEntity.MinFullDisplayValue.ConvertToReference().Value ) ) )
            {
                return true;
            }
        }
        else if ( configurationNode is XmcSpectrumDataEntity )
        {
            // The values are read through ISpectrumDataEntity, while the custom flag comes from
            // the XmcSpectrumDataEntity cast.
            ISpectrumDataEntity spectrumDataEntity = (ISpectrumDataEntity)configurationNode;
            if ( !( (XmcSpectrumDataEntity)configurationNode ).UseCustomFullDisplayValues
                 || ( ( spectrumDataEntity.MaxFullDisplayValue != null )
                      && ( spectrumDataEntity.MinFullDisplayValue != null )
                      && ( spectrumDataEntity.MaxFullDisplayValue.ConvertToReference().Value > spectrumDataEntity.MinFullDisplayValue.ConvertToReference().Value ) ) )
            {
                return true;
            }
        }
        else
        {
            throw new ArgumentException( _Sources.Networks.XmcConfiguration.RES_XMCConfiguration.DFSOLMORVRTFBNBOONMLMIRJ );
        }

        return false;
    }
}
