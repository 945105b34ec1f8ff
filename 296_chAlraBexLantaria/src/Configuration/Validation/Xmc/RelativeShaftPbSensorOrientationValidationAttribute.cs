/*
 * Checks that the sensor orientations of the X and Y processing blocks of a dual-shaft relative
 * processing block differ by one of the angles given to the attribute. The angles are parsed once
 * in the constructor and handed, with extractors for the X and Y blocks, to the shared
 * DualSensorOrientationValidator. A failure is attached to the Y block's input channel
 * SensorOrientation when that channel exists. The message lists the allowed angles.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Configuration.Validation.Xmc
{
	internal class RelativeShaftPbSensorOrientationValidationAttribute : ValidationAttribute
	{
		private readonly AngleValue[] m_allowedDifferences;

		/// <summary>
		/// Each string goes through AngleValue.Parse at construction, so a malformed angle fails
		/// when the attribute is created, not during validation.
		/// </summary>
		public RelativeShaftPbSensorOrientationValidationAttribute(params string[] allowedAngles) : base("1E1ECB71-997E-402D-A9F9-57D052705049", ValidationResultLevel.ActivationError)
		{
			this.m_allowedDifferences = (from s in allowedAngles
			select AngleValue.Parse(s)).ToArray<AngleValue>();
		}

		public override Validator GetValidator()
		{
			// X is the first extractor and Y the second. Because the validator tests the
			// difference in both directions, their order does not change the result.
			return new DualSensorOrientationValidator<XmcDualShaftRelativeProcessingBlock>(this.m_allowedDifferences, new Func<XmcDualShaftRelativeProcessingBlock, XmcDynamicProcessingBlock>((XmcDualShaftRelativeProcessingBlock rpb) => rpb.XProcessingBlock), new Func<XmcDualShaftRelativeProcessingBlock, XmcDynamicProcessingBlock>((XmcDualShaftRelativeProcessingBlock rpb) => rpb.YProcessingBlock));
		}

		/// <summary>
		/// Accepts only XmcDualShaftRelativeProcessingBlock nodes. A null node throws
		/// ArgumentNullException and any other type throws InvalidOperationException.
		/// </summary>
		public override ValidationResultSource GetResultValueSource(IConfigurationNode configurationNode, PropertyInfo property)
		{
			if (configurationNode == null)
			{
				throw new ArgumentNullException("configurationNode");
			}
			if (!(configurationNode is XmcDualShaftRelativeProcessingBlock))
			{
				throw new InvalidOperationException();
			}
			XmcDualShaftRelativeProcessingBlock xmcDualShaftRelativeProcessingBlock = (XmcDualShaftRelativeProcessingBlock)configurationNode;
			// Attaches the result to the Y channel's SensorOrientation setting when the Y block
			// and its channel exist. Otherwise it falls back to the base source.
			if (xmcDualShaftRelativeProcessingBlock.YProcessingBlock != null && xmcDualShaftRelativeProcessingBlock.YProcessingBlock.InputChannel != null)
			{
				return new ValidationResultSource(xmcDualShaftRelativeProcessingBlock.YProcessingBlock.InputChannel, typeof(XmcDynamicInputChannel).GetProperty("SensorOrientation"));
			}
			return base.GetResultValueSource(configurationNode, property);
		}

		/// <summary>
		/// The single message argument is the list of allowed angles, each formatted with
		/// ToString(true) and joined by a comma and a space.
		/// </summary>
		protected override IEnumerable<object> GetSpecificMessageArguments(IConfigurationNode configurationNode, PropertyInfo property)
		{
			return new object[]
			{
				string.Join(", ", (from a in this.m_allowedDifferences
				select a.ToString(true)).ToArray<string>())
			};
		}

		private static readonly PropertyInfo m_xPbProperty = typeof(XmcDualShaftRelativeProcessingBlock).GetProperty("XProcessingBlock");

		private static readonly PropertyInfo m_yPbProperty = typeof(XmcDualShaftRelativeProcessingBlock).GetProperty("YProcessingBlock");
	}
}
