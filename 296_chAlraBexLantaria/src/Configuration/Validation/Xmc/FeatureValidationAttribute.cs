/*
 * Attribute that stores a device, a right, a reference value and an optional extractor, and hands
 * them to a new FeatureValidator on each GetValidator call. Results are reported at
 * ActivationError level.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;

namespace ch.AlraBex.Lantaria.Configuration.Validation.Xmc;

public class FeatureValidationAttribute : ValidationAttribute
{
    readonly Object             m_reference;
    readonly FeatureValidator.Device m_device;
    readonly FeatureValidator.Right  m_right;

    readonly Func<Object, Object> m_extractor;

    /// <summary>
    /// This overload is protected, so only derived attributes such as
    /// SamplingSettingsFeatureValidationAttribute can supply an extractor. The public constructor
    /// passes null, which means the raw property value is compared.
    /// </summary>
    protected FeatureValidationAttribute( String resultMessageGuid, FeatureValidator.Device device, FeatureValidator.Right right, Object reference,
                                          Func<Object, Object> extractor ) : base( resultMessageGuid, ValidationResultLevel.ActivationError )
    {
        m_device    = device;
        m_right     = right;
        m_reference = reference;
        m_extractor = extractor;
    }

    public FeatureValidationAttribute( String resultMessageGuid, FeatureValidator.Device device, FeatureValidator.Right right, Object reference ) :
            this( resultMessageGuid, device, right, reference, null ) { }

    public override Validator GetValidator()
    {
        return new FeatureValidator( m_device, m_right, m_reference, m_extractor );
    }
}
