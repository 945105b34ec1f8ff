/*
 * Checks the angle between the sensor orientations of the absolute and relative blocks of a
 * dual-shaft absolute processing block. It also defines the generic validator that the
 * relative-shaft attribute uses. The validator takes two delegates that pick the blocks out of a
 * node of type T and reads each block's input channel orientation. It converts both orientations
 * to the reference unit and compares their wrapped difference, in both directions, with the
 * allowed differences. Missing blocks, channels or orientations pass.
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
	internal class AbsoluteShaftPbSensorOrientationValidationAttribute : ValidationAttribute
	{
		private readonly AngleValue[] m_allowedDifferences;

		public AbsoluteShaftPbSensorOrientationValidationAttribute(params string[] allowedAngles) : base("D0E19783-C714-4683-BF55-FD28DF4CB87B", ValidationResultLevel.ActivationError)
		{
			this.m_allowedDifferences = (from s in allowedAngles
			select AngleValue.Parse(s)).ToArray<AngleValue>();
		}

		public override Validator GetValidator()
		{
			// The absolute block supplies the first angle and the relative block the second.
			return new DualSensorOrientationValidator<XmcDualShaftAbsoluteProcessingBlock>(this.m_allowedDifferences, new Func<XmcDualShaftAbsoluteProcessingBlock, XmcDynamicProcessingBlock>((XmcDualShaftAbsoluteProcessingBlock rpb) => rpb.AbsoluteProcessingBlock), new Func<XmcDualShaftAbsoluteProcessingBlock, XmcDynamicProcessingBlock>((XmcDualShaftAbsoluteProcessingBlock rpb) => rpb.RelativeProcessingBlock));
		}

		protected override IEnumerable<object> GetSpecificMessageArguments(IConfigurationNode configurationNode, PropertyInfo property)
		{
			return new object[]
			{
				string.Join(", ", (from a in this.m_allowedDifferences
				select a.ToString(true)).ToArray<string>())
			};
		}
	}

	internal class DualSensorOrientationValidator<T> : Validator
	{
		public DualSensorOrientationValidator(AngleValue[] allowedAngleDifferences, Func<T, XmcDynamicProcessingBlock> firstExtractor, Func<T, XmcDynamicProcessingBlock> secondExtractor)
		{
			// Allowed angles are converted to the reference unit once here so they compare
			// directly with the converted orientations. They are not wrapped, so a value outside
			// one period can never match.
			this.m_allowedDifferences = (from a in allowedAngleDifferences
			select a.ConvertToReference().Value).ToArray<float>();
			this.m_firstExtractor = firstExtractor;
			this.m_secondExtractor = secondExtractor;
		}

		public override bool IsValid(IConfigurationNode configurationNode, PropertyInfo property)
		{
			// The node is cast to T, so a node of another type throws InvalidCastException.
			XmcDynamicProcessingBlock xmcDynamicProcessingBlock = this.m_firstExtractor((T)((object)configurationNode));
			XmcDynamicProcessingBlock xmcDynamicProcessingBlock2 = this.m_secondExtractor((T)((object)configurationNode));
			if (xmcDynamicProcessingBlock == null || xmcDynamicProcessingBlock2 == null)
			{
				return true;
			}
			property.GetValue(configurationNode, null);
			AngleValue angleValue = DualSensorOrientationValidator<T>.GetAngleValue(xmcDynamicProcessingBlock);
			AngleValue angleValue2 = DualSensorOrientationValidator<T>.GetAngleValue(xmcDynamicProcessingBlock2);
			// GetAngleValue yields null when a block has no input channel, and a null orientation
			// is treated the same way.
			if (angleValue == null || angleValue2 == null)
			{
				return true;
			}
			float num = DualSensorOrientationValidator<T>.Normalize(angleValue.ConvertToReference().Value);
			float num2 = DualSensorOrientationValidator<T>.Normalize(angleValue2.ConvertToReference().Value);
			// Both directions are tested, so sensor order does not matter. For example,
			// orientations 1.0 and 5.0 give 2.28318548 and 4.0, and either one may match.
			float value = DualSensorOrientationValidator<T>.Normalize(num - num2);
			float value2 = DualSensorOrientationValidator<T>.Normalize(num2 - num);
			// Matching uses AlmostEquals. An empty allowed list makes every pair with both
			// orientations set invalid.
			for (int i = 0; i < this.m_allowedDifferences.Length; i++)
			{
				if (value.AlmostEquals(this.m_allowedDifferences[i]) || value2.AlmostEquals(this.m_allowedDifferences[i]))
				{
					return true;
				}
			}
			return false;
		}

		private static AngleValue GetAngleValue(XmcDynamicProcessingBlock block)
		{
			if (block.InputChannel == null)
			{
				return null;
			}
			return block.InputChannel.SensorOrientation;
		}

		/// <summary>
		/// Wraps an angle into [0, 6.28318548) by adding or subtracting that period repeatedly. For
		/// example, -1.0 becomes 5.28318548 and 7.0 becomes 0.71681452.
		/// </summary>
		private static float Normalize(float angle)
		{
			while (angle < 0f)
			{
				angle += 6.28318548f;
			}
			while (angle >= 6.28318548f)
			{
				angle -= 6.28318548f;
			}
			return angle;
		}

		private readonly Func<T, XmcDynamicProcessingBlock> m_firstExtractor;

		private readonly Func<T, XmcDynamicProcessingBlock> m_secondExtractor;

		private readonly float[] m_allowedDifferences;
	}
}
