using System;
using System.Linq;
using System.Reflection;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Configuration.Xmc;

namespace ch.AlraBex.Lantaria.Configuration.Validation.Xmc;

public class OutputCountValidator : Validator
{
    private readonly LogicalOperation m_operator;
    private readonly int m_reference;
    private readonly bool m_onlyActive;

    public OutputCountValidator( LogicalOperation logicalOperator, int reference, bool onlyActive )
    {
        m_operator = logicalOperator;
        m_reference = reference;
        m_onlyActive = onlyActive;
    }

    public override Boolean IsValid( IConfigurationNode configurationNode, PropertyInfo property )
    {
        if ( !( configurationNode is XmcProcessingBlock processingBlock ) )
        {
            throw new ArgumentException( _Sources.Networks.Xmc.RES_XMC.DFSOLMORVRTFBONHDRXSTDH );
        }

        var outputCount = processingBlock.Extractions
            .SelectMany( extraction => extraction.Entities )
            .Where( entity => !m_onlyActive || entity.IsActive )
            .Sum( entity => entity.DeviceOutputCount );

        switch ( m_operator )
        {
            case LogicalOperation.Equal:
                return outputCount == m_reference;
            case LogicalOperation.NotEqual:
                return outputCount != m_reference;
            case LogicalOperation.Less:
                return outputCount < m_reference;
            case LogicalOperation.LessOrEqual:
                return outputCount <= m_reference;
            case LogicalOperation.More:
                return outputCount > m_reference;
            case LogicalOperation.MoreOrEqual:
                return outputCount >= m_reference;
            default:
                throw new NotSupportedException();
        }
    }
}
