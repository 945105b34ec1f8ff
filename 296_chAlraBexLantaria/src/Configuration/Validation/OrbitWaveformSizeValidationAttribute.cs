/*
 * Rejects orbit configuration nodes whose X and Y waveforms would have different lengths, and
 * reports this as an activation error. The attribute only creates the validator. The validator
 * handles two node kinds: for an orbit data entity it compares the point counts of the two
 * waveforms. For a filtered orbit entity it compares the waveform sizes of the principal
 * processing of the X and Y processing blocks.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using System;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Configuration.Validation
{
	public class OrbitWaveformSizeValidationAttribute : ValidationAttribute
	{
		public OrbitWaveformSizeValidationAttribute(string resultMessageGuid) : base(resultMessageGuid, ValidationResultLevel.ActivationError)
		{
		}

		public override Validator GetValidator()
		{
			return new OrbitWaveformSizeValidator();
		}
	}

	public class OrbitWaveformSizeValidator : Validator
	{
		public override bool IsValid(IConfigurationNode configurationNode, PropertyInfo property)
		{
			if (configurationNode is XmcOrbitDataEntity)
			{
				XmcOrbitDataEntity xmcOrbitDataEntity = configurationNode as XmcOrbitDataEntity;
				// A missing waveform passes, because the size match is only checked once both
				// sides exist.
				if (xmcOrbitDataEntity.XWaveform == null || xmcOrbitDataEntity.YWaveform == null)
				{
					return true;
				}
				return xmcOrbitDataEntity.XWaveform.PointCount == xmcOrbitDataEntity.YWaveform.PointCount;
			}
			else
			{
				// Any other node type throws instead of returning false, so the attribute must
				// only be placed on these two entity types.
				if (!(configurationNode is XmcFilteredOrbitDataEntity))
				{
					throw new ArgumentException("This validator is implement for the types of the configuration nodes which caused the error.");
				}
				XmcFilteredOrbitDataEntity xmcFilteredOrbitDataEntity = configurationNode as XmcFilteredOrbitDataEntity;
				// Returns true at the first null on the path to either principal processing. With
				// both present, sizes 1024 and 2048 give false.
				return xmcFilteredOrbitDataEntity.DualShaftRelativeProcessingBlock == null || xmcFilteredOrbitDataEntity.DualShaftRelativeProcessingBlock.XProcessingBlock == null || xmcFilteredOrbitDataEntity.DualShaftRelativeProcessingBlock.XProcessingBlock.PrincipalProcessing == null || xmcFilteredOrbitDataEntity.DualShaftRelativeProcessingBlock.YProcessingBlock == null || xmcFilteredOrbitDataEntity.DualShaftRelativeProcessingBlock.YProcessingBlock.PrincipalProcessing == null || xmcFilteredOrbitDataEntity.DualShaftRelativeProcessingBlock.XProcessingBlock.PrincipalProcessing.WaveformSize == xmcFilteredOrbitDataEntity.DualShaftRelativeProcessingBlock.YProcessingBlock.PrincipalProcessing.WaveformSize;
			}
		}
	}
}
