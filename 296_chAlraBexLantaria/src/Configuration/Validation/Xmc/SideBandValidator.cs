using System;
using System.Reflection;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Configuration.Xmc;

namespace ch.AlraBex.Lantaria.Configuration.Validation.Xmc;

public class SideBandValidator : Validator
{
    public override Boolean IsValid( IConfigurationNode configurationNode, PropertyInfo property )
    {
        if ( !( configurationNode is XmcFrequencyDomainExtraction extraction ) )
        {
            throw new ArgumentException( _Sources.Networks.Xmc.RES_XMC.DFSOLMORVRTFBONHDRXSTDH );
        }

        if ( !extraction.AddSidebands || extraction.FrequencyLinesSelection != XmcFrequencyLinesSelection.OnlyHarmonicLines )
        {
            return true;
        }

        return extraction.Rectifier != SystemRectifierProvider.FrequencyDomain.LineBandPeak.BandPeak
               && extraction.Rectifier != SystemRectifierProvider.FrequencyDomain.LineBandPeak.BandInterpolatedPeak;
    }
}
