/*
 * Requires a dynamic processing block's auxiliary update rate to be at least a minimum TimeSpan
 * whenever auxiliary waveform or spectrum processing is active. The attribute parses the minimum
 * once, passes it to the validator and uses it as the single message argument.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Configuration.Validation.Xmc
{
	public class AuxiliaryUpdateRateValidationAttribute : ValidationAttribute
	{
		private readonly TimeSpan m_value;

		public AuxiliaryUpdateRateValidationAttribute(string value, ValidationResultLevel level) : base("51B34961-F472-4BBA-8DFF-9251702E5745", level)
		{
			// "00:00:01" parses to one second. A string TimeSpan.Parse rejects throws when the
			// attribute is created.
			this.m_value = TimeSpan.Parse(value);
		}

		public override Validator GetValidator()
		{
			return new AuxiliaryUpdateRateValidator(this.m_value);
		}

		protected override IEnumerable<object> GetSpecificMessageArguments(IConfigurationNode configurationNode, PropertyInfo property)
		{
			return new object[]
			{
				this.m_value
			};
		}
	}

	public class AuxiliaryUpdateRateValidator : Validator
	{
		private readonly TimeSpan m_value;

		public AuxiliaryUpdateRateValidator(TimeSpan value)
		{
			this.m_value = value;
		}

		public override bool IsValid(IConfigurationNode configurationNode, PropertyInfo property)
		{
			XmcDynamicProcessingBlock xmcDynamicProcessingBlock = (XmcDynamicProcessingBlock)configurationNode;
			// Passes when there is no auxiliary processing, or when neither the waveform nor the
			// spectrum has the Active flag. Otherwise UpdateRate must be at least the minimum, so
			// 00:00:00.5 against 00:00:01 fails. The node is cast directly, so other node types
			// throw.
			return xmcDynamicProcessingBlock.AuxiliaryProcessing == null || ((xmcDynamicProcessingBlock.AuxiliaryProcessing.Waveform == null || (xmcDynamicProcessingBlock.AuxiliaryProcessing.Waveform.ActivationState & ActivationState.Active) != ActivationState.Active) && (xmcDynamicProcessingBlock.AuxiliaryProcessing.Spectrum == null || (xmcDynamicProcessingBlock.AuxiliaryProcessing.Spectrum.ActivationState & ActivationState.Active) != ActivationState.Active)) || xmcDynamicProcessingBlock.AuxiliaryProcessing.UpdateRate >= this.m_value;
		}
	}
}
