/*
 * On the given device, warns when the rectifier is BandInterpolatedPeak while PafraLicenseChecker
 * reports no valid license. It reuses FeatureValidator with the Prohibited right and a null
 * reference, so a null from the extractor is what triggers the warning.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Licensing;

namespace ch.AlraBex.Lantaria.Configuration.Validation.Xmc;

public class PafraRectifierValidationAttribute : ValidationAttribute
{
    private readonly FeatureValidator.Device m_device;

    public PafraRectifierValidationAttribute( String resultMessageGuid, FeatureValidator.Device device )
        : base( resultMessageGuid, ValidationResultLevel.Warning )
    {
        m_device = device;
    }

    public override Validator GetValidator()
    {
        return new FeatureValidator( m_device, FeatureValidator.Right.Prohibited, null, Extractor );
    }

    /// <summary>
    /// Maps BandInterpolatedPeak to null when no valid license is reported, making it equal to the
    /// null reference. Any other rectifier is returned unchanged.
    /// </summary>
    private static object Extractor( object rectifier )
    {
        if ( SystemRectifierProvider.FrequencyDomain.LineBandPeak.BandInterpolatedPeak.Equals( rectifier )
             && !PafraLicenseChecker.IsPafraLicenseValid )
        {
            return null;
        }
        return rectifier;
    }
}
