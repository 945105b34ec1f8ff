/*
 * Makes the inherited check that compares this property with another property depend on the node's
 * SensorOk flag. The attribute passes its operator and its other property name to the validator.
 * The validator skips the comparison while the flag is false.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Configuration.Validation
{
	public class SensorOkCheckValidationAttribute : ComparisonWithValidationAttribute
	{
		public SensorOkCheckValidationAttribute(LogicalOperation comparisonOperator, string otherProperty, string resultMessageGuid, ValidationResultLevel level) : base(comparisonOperator, otherProperty, resultMessageGuid, level)
		{
		}

		public SensorOkCheckValidationAttribute(LogicalOperation comparisonOperator, string otherProperty, ValidationResultLevel level) : base(comparisonOperator, otherProperty, level)
		{
		}

		public override Validator GetValidator()
		{
			return new SensorOkCheckValidator(base.OtherProperty, base.Operator);
		}
	}

	public class SensorOkCheckValidator : ComparisonWithValidator
	{
		public SensorOkCheckValidator(string otherProperty, LogicalOperation logicalOperator) : base(otherProperty, logicalOperator)
		{
		}

		public override bool IsValid(IConfigurationNode configurationNode, PropertyInfo property)
		{
			// Looks up a public bool property named SensorOk on the node's runtime type. If it is
			// false the value passes without comparing, and otherwise the inherited comparison
			// decides. A node type without that property makes GetProperty return null, and the
			// call throws.
			return !(bool)configurationNode.GetType().GetProperty("SensorOk", typeof(bool)).GetValue(configurationNode, null) || base.IsValid(configurationNode, property);
		}
	}
}
