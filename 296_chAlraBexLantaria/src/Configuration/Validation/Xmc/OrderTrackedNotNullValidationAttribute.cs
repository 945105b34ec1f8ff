/*
 * Not-null attribute variant whose validator applies the null check only to blocks sampled in
 * order tracked mode. Both constructors forward the result level; one also takes an explicit
 * message resource key.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;

namespace ch.AlraBex.Lantaria.Configuration.Validation.Xmc;

public class OrderTrackedNotNullValidationAttribute : NotNullValidationAttribute
{
    public OrderTrackedNotNullValidationAttribute( string resultMessageGuid, ValidationResultLevel level ) : base( resultMessageGuid, level ) { }

    public OrderTrackedNotNullValidationAttribute( ValidationResultLevel level ) : base( level ) { }

    public override Validator GetValidator()
    {
        return new OrderTrackedNotNullValidator();
    }
}
