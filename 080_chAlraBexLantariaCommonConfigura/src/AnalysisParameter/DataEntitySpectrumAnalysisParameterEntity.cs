/*
 * Exposes a spectrum data entity as an analysis parameter entity: the amplitude quantity and its
 * compatible rectifiers come from the wrapped entity, while the phase quantity is always the
 * system phase quantity.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
namespace ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;

public class DataEntitySpectrumAnalysisParameterEntity : SpectrumAnalysisParameterEntity
{
    private readonly ISpectrumDataEntity m_dataEntity;

    public override PhysicalQuantity PhysicalQuantity
    {
        get => m_dataEntity.PhysicalQuantity;
    }

    /// <summary>
    /// Empty when the entity has no measured-data rectifier, so callers get a sequence rather than
    /// null.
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

    public override PhysicalQuantity PhasePhysicalQuantity
    {
        get => SystemUnitsProvider.PhysicalQuantities.Phase;
    }

    /// <summary>
    /// Same rule for the phase side, read from the phase measured-data rectifier.
    /// </summary>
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
    /// The base constructor receives the entity before this null check runs.
    /// </summary>
    public DataEntitySpectrumAnalysisParameterEntity( ISpectrumDataEntity dataEntity, AnalysisParameterDefinition definition )
        : base( dataEntity, definition )
    {
        if( dataEntity is null )
            throw new ArgumentNullException( nameof( dataEntity ) );

        m_dataEntity = dataEntity;
    }
}
