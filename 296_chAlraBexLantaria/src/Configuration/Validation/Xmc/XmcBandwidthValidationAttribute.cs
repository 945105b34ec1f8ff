/*
 * Checks the bandwidth of the sampling settings held in the validated property against limits from
 * XmcSamplingSettings, for one sampling mode per attribute. Fixed-frequency settings must lie in a
 * closed minimum–maximum range. Order-tracked settings must equal one of an allowed list. The
 * attribute creates a validator for its mode and supplies message arguments that depend on the
 * mode.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Configuration.Validation.Xmc
{
	public class BandwidthValidationAttribute : ValidationAttribute
	{
		private readonly SamplingMode m_samplingMode;

		public BandwidthValidationAttribute(string resultMessageGuid, SamplingMode samplingMode) : base(resultMessageGuid, ValidationResultLevel.ActivationError)
		{
			this.m_samplingMode = samplingMode;
		}

		public override Validator GetValidator()
		{
			return new BandwidthValidator(this.m_samplingMode);
		}

		/// <summary>
		/// Fixed frequency yields the localized mode name plus the minimum and maximum. Order
		/// tracked yields the mode name plus the allowed bandwidths joined by semicolons. Any other
		/// mode throws.
		/// </summary>
		protected override IEnumerable<object> GetSpecificMessageArguments(IConfigurationNode configurationNode, PropertyInfo property)
		{
			switch (this.m_samplingMode)
			{
			case SamplingMode.FixedFrequency:
				return new object[]
				{
					this.m_samplingMode.ToLocalizedString(),
					XmcSamplingSettings.MinFixedFrequencyBandwidth,
					XmcSamplingSettings.MaxFixedFrequencyBandwidth
				};
			case SamplingMode.OrderTracked:
				return new object[]
				{
					this.m_samplingMode.ToLocalizedString(),
					string.Join(";", (from f in XmcSamplingSettings.AllowedOrderTrackedBandwidths
					select f.ToString()).ToArray<string>())
				};
			default:
				throw new NotSupportedException();
			}
		}
	}

	public class BandwidthValidator : Validator
	{
		private readonly SamplingMode m_samplingMode;

		public BandwidthValidator(SamplingMode samplingMode)
		{
			this.m_samplingMode = samplingMode;
		}

		public override bool IsValid(IConfigurationNode configurationNode, PropertyInfo property)
		{
			XmcSamplingSettings xmcSamplingSettings = (XmcSamplingSettings)property.GetValue(configurationNode, null);
			// Settings that are null or in another mode pass, so attributes for different modes
			// can sit on the same property.
			if (xmcSamplingSettings != null && xmcSamplingSettings.Mode == this.m_samplingMode)
			{
				switch (xmcSamplingSettings.Mode)
				{
				case SamplingMode.FixedFrequency:
					// Both bounds are inclusive.
					return xmcSamplingSettings.Bandwidth >= XmcSamplingSettings.MinFixedFrequencyBandwidth && xmcSamplingSettings.Bandwidth <= XmcSamplingSettings.MaxFixedFrequencyBandwidth;
				case SamplingMode.OrderTracked:
					// Requires an exact match with a member of the allowed list, with no
					// tolerance.
					return XmcSamplingSettings.AllowedOrderTrackedBandwidths.Contains(xmcSamplingSettings.Bandwidth);
				default:
					throw new NotSupportedException();
				}
			}
			else
			{
				return true;
			}
		}
	}
}
