/*
 * Feature validation attribute whose reference is the rectifier returned by Rectifier.Get for the
 * given system name, resolved when the attribute is constructed.
 */
using ch.AlraBex.Lantaria.Common;

namespace ch.AlraBex.Lantaria.Configuration.Validation.Xmc;

public class RectifierFeatureValidationAttribute : FeatureValidationAttribute
{
    public RectifierFeatureValidationAttribute( string resultMessageGuid,
                                                FeatureValidator.Device device, FeatureValidator.Right right, string rectifierSystemName ) :
        base( resultMessageGuid, device, right, Rectifier.Get(rectifierSystemName)  )
    {
    }
}
