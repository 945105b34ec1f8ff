/*
 * Exposes a vector data entity as an analysis parameter entity, reading the amplitude and phase
 * quantities, and the rectifiers compatible with each, from the wrapped entity.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
namespace ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;

public class DataEntityVectorAnalysisParameterEntity : VectorAnalysisParameterEntity
{
    private readonly IVectorDataEntity m_dataEntity;

    public override PhysicalQuantity PhysicalQuantity
    {
        get => m_dataEntity.PhysicalQuantity;
    }

    /// <summary>
    /// Falls back to an empty sequence, never null, when no measured-data rectifier is set.
    /// </summary>
    public override IEnumerable<Rectifier> CompatibleRectifiers
    {
        get
        {
            if( m_dataEntity.MeasuredDataRectifier is not null )
                return m_dataEntity.MeasuredDataRectifier.CompatibleRectifiers;

            IEnumerable<Rectifier> result = [];

            return result;
        }
    }

    /// <summary>
    /// Unlike the spectrum variant, the phase quantity comes from the entity instead of a fixed
    /// system quantity.
    /// </summary>
    public override PhysicalQuantity PhasePhysicalQuantity
    {
        get => m_dataEntity.PhasePhysicalQuantity;
    }

    public override IEnumerable<Rectifier> PhaseCompatibleRectifiers
    {
        get
        {
            if( m_dataEntity.PhaseMeasuredDataRectifier is not null )
                return m_dataEntity.PhaseMeasuredDataRectifier.CompatibleRectifiers;

            IEnumerable<Rectifier> result = [];

            return result;
        }
    }

    /// <summary>
    /// The entity is passed to the base as the configuration node and is also kept for the property
    /// overrides above.
    /// </summary>
    public DataEntityVectorAnalysisParameterEntity( IVectorDataEntity configurationNode, AnalysisParameterDefinition definition )
        : base( configurationNode, definition )
    {
        if( configurationNode is null )
            throw new ArgumentNullException( nameof( configurationNode ) );

        m_dataEntity = configurationNode;
    }
}
