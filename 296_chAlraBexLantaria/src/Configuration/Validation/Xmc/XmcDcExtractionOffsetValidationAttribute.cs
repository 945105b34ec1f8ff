/*
 * Requires the offset held in the validated property of a DC extraction to use a unit from the
 * same units group as the physical quantity of the extraction's output. The validator reports
 * mismatches. The attribute's message names the offset's units group and that quantity.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using System.Collections.Generic;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Configuration.Validation.Xmc
{
	public class DcExtractionOffsetValidationAttribute : ValidationAttribute
	{
		public DcExtractionOffsetValidationAttribute(ValidationResultLevel level) : base("B61F23B8-11D7-4CC1-A250-7F62535EE122", level)
		{
		}

		public override Validator GetValidator()
		{
			return new DcExtractionOffsetValidator();
		}

		protected override IEnumerable<object> GetSpecificMessageArguments(IConfigurationNode configurationNode, PropertyInfo property)
		{
			// Uses as-casts and empty strings for missing parts, so building the message does not
			// throw on a null value or another node type.
			PhysicalValue physicalValue = property.GetValue(configurationNode, null) as PhysicalValue;
			XmcDcExtraction xmcDcExtraction = configurationNode as XmcDcExtraction;
			PhysicalQuantity physicalQuantity = (xmcDcExtraction != null) ? xmcDcExtraction.GetPhysicalQuantity(xmcDcExtraction.Output.Index) : null;
			return new string[]
			{
				(physicalValue != null) ? physicalValue.Unit.UnitsGroup.Name : string.Empty,
				(physicalQuantity != null) ? physicalQuantity.Name : string.Empty
			};
		}
	}

	public class DcExtractionOffsetValidator : Validator
	{
		public override bool IsValid(IConfigurationNode configurationNode, PropertyInfo property)
		{
			PhysicalValue physicalValue = (PhysicalValue)property.GetValue(configurationNode, null);
			XmcDcExtraction xmcDcExtraction = (XmcDcExtraction)configurationNode;
			PhysicalQuantity physicalQuantity = xmcDcExtraction.GetPhysicalQuantity(xmcDcExtraction.Output.Index);
			// A null offset, or no quantity for the output index, passes. Otherwise the two units
			// groups are compared with Equals.
			return physicalValue == null || physicalQuantity == null || physicalValue.Unit.UnitsGroup.Equals(physicalQuantity.UnitsGroup);
		}
	}
}
