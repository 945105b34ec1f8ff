/*
 * Comparison attribute whose validator is a UnitsGroupComparisonWithValidator, built from the
 * inherited OtherProperty and Operator.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes
{
    public class UnitsGroupComparisonWithValidationAttribute : ComparisonWithValidationAttribute
    {
        public UnitsGroupComparisonWithValidationAttribute(LogicalOperation comparisonOperator, string otherProperty, string resultMessageGuid, ValidationResultLevel level)
                : base(comparisonOperator, otherProperty, resultMessageGuid, level)
        {
        }

        /// <summary>
        /// Uses a fixed result message id.
        /// </summary>
        public UnitsGroupComparisonWithValidationAttribute(LogicalOperation comparisonOperator, string otherProperty, ValidationResultLevel level)
            : base(comparisonOperator, otherProperty, "15E57DBD-DBFF-4EFE-9D86-8E9AF44F7E95", level)
        {
        }

        public override Validator GetValidator()
        {
            return new UnitsGroupComparisonWithValidator(this.OtherProperty, this.Operator);
        }
    }
}
