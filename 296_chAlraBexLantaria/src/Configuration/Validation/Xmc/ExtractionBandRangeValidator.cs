/*
 * Rejects a frequency domain extraction whose BandStart lies above its BandStop, and throws for
 * any other node type.
 */
using System;
using System.Reflection;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Configuration.Xmc;

namespace ch.AlraBex.Lantaria.Configuration.Validation.Xmc;

public class ExtractionBandRangeValidator : Validator
{
    public ExtractionBandRangeValidator() { }

    public override Boolean IsValid( IConfigurationNode configurationNode, PropertyInfo property )
    {
        if ( configurationNode is XmcFrequencyDomainExtraction )
        {
            XmcFrequencyDomainExtraction fe = configurationNode as XmcFrequencyDomainExtraction;
            // The comparison is strict, so equal bounds pass: a start of 100 and a stop of 100 are
            // valid.
            if ( fe.BandStart > fe.BandStop )
            {
                return false;
            }
        }
        else
        {
            // A node of another type is a caller error, reported by exception rather than by
            // false.
            throw new ArgumentException( _Sources.Networks.Xmc.RES_XMC.DFSOLMORVRTFBONHDRXSTDH );
        }

        return true;
    }
}
