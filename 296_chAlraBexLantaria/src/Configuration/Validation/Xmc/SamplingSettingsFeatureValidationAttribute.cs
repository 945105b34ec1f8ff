/*
 * Feature validation attribute that compares a sampling mode. Its extractor casts the property
 * value to ISamplingSettings and hands its Mode to FeatureValidator, so the reference is a
 * SamplingMode.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;

namespace ch.AlraBex.Lantaria.Configuration.Validation.Xmc;

public class SamplingSettingsFeatureValidationAttribute : FeatureValidationAttribute
{
    public SamplingSettingsFeatureValidationAttribute( String resultMessageGuid, FeatureValidator.Device device, FeatureValidator.Right right,
                                                       SamplingMode reference ) : base( resultMessageGuid, device, right, reference, o => ( (ISamplingSettings)o ).Mode ) { }
}
