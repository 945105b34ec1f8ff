/*
 * Attribute that holds a logical operation, a reference count and an OnlyActive flag, and passes
 * all three to a new OutputCountValidator on each GetValidator call.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;

namespace ch.AlraBex.Lantaria.Configuration.Validation.Xmc;

public class OutputCountValidationAttribute : ValidationAttribute
{
    readonly LogicalOperation m_operator;
    readonly int              m_reference;
    /// <summary>
    /// Set to true in the constructor. Because the property is settable, a named argument where the
    /// attribute is applied can override it, and the value read at GetValidator time is the one
    /// used.
    /// </summary>
    public   bool             OnlyActive { get; set; }

    public OutputCountValidationAttribute( LogicalOperation logicalOperator, int reference, string resultMessageGuid,
                                           ValidationResultLevel level ) : base( resultMessageGuid, level )
    {
        m_operator  = logicalOperator;
        m_reference = reference;
        OnlyActive  = true;
    }

    public OutputCountValidationAttribute( LogicalOperation logicalOperator, int reference, ValidationResultLevel level ) : this( logicalOperator,
                                           reference, _Sources.Networks.Xmc.RES_XMC.EFDLMRHHWTNWGARWUZTGSMZHVDYPOW, level ) { }

    public override Validator GetValidator()
    {
        return new OutputCountValidator( m_operator, m_reference, OnlyActive );
    }
}
