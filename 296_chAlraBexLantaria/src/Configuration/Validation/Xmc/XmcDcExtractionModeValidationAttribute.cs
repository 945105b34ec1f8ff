/*
 * Flags a DC extraction whose mode is not ElectricalValue when its processing block exists but is
 * not a dynamic processing block. The attribute's message names the physical-value mode and the
 * dynamic processing block type.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using System.Collections.Generic;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Configuration.Validation.Xmc
{
	public class DcExtractionModeValidationAttribute : ValidationAttribute
	{
		public DcExtractionModeValidationAttribute(ValidationResultLevel level) : base("724B7309-1CAB-42A6-80FB-8F19D7F97E97", level)
		{
		}

		public override Validator GetValidator()
		{
			return new DcExtractionModeValidator();
		}

		protected override IEnumerable<object> GetSpecificMessageArguments(IConfigurationNode configurationNode, PropertyInfo property)
		{
			return new string[]
			{
				XmcDcExtractionModeExtension.ToLocalizedString(XmcDcExtractionMode.PhysicalValue),
				XmcConfigurationNodeTypeProvider.XmcDynamicProcessingBlock.Name
			};
		}
	}

	public class DcExtractionModeValidator : Validator
	{
		public override bool IsValid(IConfigurationNode configurationNode, PropertyInfo property)
		{
			XmcDcExtractionMode xmcDcExtractionMode = (XmcDcExtractionMode)property.GetValue(configurationNode, null);
			XmcDcExtraction xmcDcExtraction = (XmcDcExtraction)configurationNode;
			// Passes when the mode is ElectricalValue, when there is no processing block, or when
			// the block is an XmcDynamicProcessingBlock. The property value is unboxed directly,
			// so it must hold an XmcDcExtractionMode.
			return xmcDcExtractionMode == XmcDcExtractionMode.ElectricalValue || xmcDcExtraction.ProcessingBlock == null || xmcDcExtraction.ProcessingBlock is XmcDynamicProcessingBlock;
		}
	}
}
