/*
 * Checks that a data entity held by a property of a dual-shaft relative entity uses the matching
 * processing block of that entity's dual-shaft relative processing block. The concrete entity type
 * decides which property maps to which block. "Data" maps to the X block, and "MainPath",
 * "Processing" or "Spectrum" map to the Y block for orbit, shaft centerline and full spectrum
 * entities. The attribute fills the message with the property name and the node type name. Unset
 * properties pass, while unknown node types, property names or value types throw.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Configuration.Validation
{
	internal class RelativeShaftDataEntityProcessingBlockValidationAttribute : ValidationAttribute
	{
		public RelativeShaftDataEntityProcessingBlockValidationAttribute(string resultMessageGuid) : base(resultMessageGuid, ValidationResultLevel.ActivationError)
		{
		}

		public override Validator GetValidator()
		{
			return new RelativeShaftDataEntityProcessingBlockValidator();
		}

		/// <summary>
		/// The message arguments are the checked property's name and the node's runtime type name,
		/// in that order. Other node types throw here as well.
		/// </summary>
		protected override IEnumerable<object> GetSpecificMessageArguments(IConfigurationNode configurationNode, PropertyInfo property)
		{
			if (configurationNode is IXmcDualShaftRelativeDataEntity)
			{
				return new object[]
				{
					property.Name,
					configurationNode.GetType().Name
				};
			}
			throw new ArgumentException("This validator is implement for the types of the configuration nodes which caused the error.");
		}
	}

	public class RelativeShaftDataEntityProcessingBlockValidator : Validator
	{
		public override bool IsValid(IConfigurationNode configurationNode, PropertyInfo property)
		{
			IXmcDualShaftRelativeDataEntity xmcDualShaftRelativeDataEntity = configurationNode as IXmcDualShaftRelativeDataEntity;
			if (xmcDualShaftRelativeDataEntity != null)
			{
				// Reads the validated property by reflection with no index arguments. A null value
				// means nothing is linked, and it passes.
				object value = property.GetValue(xmcDualShaftRelativeDataEntity, new object[0]);
				if (value == null)
				{
					return true;
				}
				// Only XmcDataEntity values have their ProcessingBlock read, so other value types
				// throw instead of being judged.
				if (!(value is XmcDataEntity))
				{
					throw new InvalidOperationException("XmcDataEntity is the only implemented data entity.");
				}
				XmcProcessingBlock processingBlock = ((XmcDataEntity)value).ProcessingBlock;
				string name;
				// Each entity type accepts only its two property names and throws for any other. A
				// new linked property therefore needs its own case in the matching branch.
				if (xmcDualShaftRelativeDataEntity is XmcOrbitDataEntity)
				{
					name = property.Name;
					if (name == "Data")
					{
						return processingBlock == xmcDualShaftRelativeDataEntity.DualShaftRelativeProcessingBlock.XProcessingBlock;
					}
					if (name == "MainPath")
					{
						return processingBlock == xmcDualShaftRelativeDataEntity.DualShaftRelativeProcessingBlock.YProcessingBlock;
					}
					throw new InvalidOperationException();
				}
				if (xmcDualShaftRelativeDataEntity is XmcShaftCenterlineDataEntity)
				{
					name = property.Name;
					if (name == "Data")
					{
						return processingBlock == xmcDualShaftRelativeDataEntity.DualShaftRelativeProcessingBlock.XProcessingBlock;
					}
					if (name == "Processing")
					{
						return processingBlock == xmcDualShaftRelativeDataEntity.DualShaftRelativeProcessingBlock.YProcessingBlock;
					}
					throw new InvalidOperationException();
				}
				if (xmcDualShaftRelativeDataEntity is XmcFullSpectrumDataEntity)
				{
					name = property.Name;
					if (name == "Data")
					{
						return processingBlock == xmcDualShaftRelativeDataEntity.DualShaftRelativeProcessingBlock.XProcessingBlock;
					}
					if (name == "Spectrum")
					{
						return processingBlock == xmcDualShaftRelativeDataEntity.DualShaftRelativeProcessingBlock.YProcessingBlock;
					}
					throw new InvalidOperationException();
				}
				// An entity type without a branch throws, even though it implements the interface.
				throw new InvalidOperationException();
			}
			throw new ArgumentException("This validator is implement for the types of the configuration nodes which caused the error. The type which caused the error is '{0}'");
		}
	}
}
