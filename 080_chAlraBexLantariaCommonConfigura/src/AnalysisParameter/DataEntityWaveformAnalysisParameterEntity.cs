/*
 * Exposes a waveform data entity as an analysis parameter entity, taking the physical quantity and
 * compatible rectifiers from it. Unlike the spectrum and vector variants, it overrides no phase
 * properties.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
namespace ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;

public class DataEntityWaveformAnalysisParameterEntity : WaveformAnalysisParameterEntity
{
    private readonly IWaveformDataEntity m_dataEntity;

    public override PhysicalQuantity PhysicalQuantity
    {
        get => m_dataEntity.PhysicalQuantity;
    }

    /// <summary>
    /// Yields an empty sequence rather than null when the entity has no measured-data rectifier.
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

    public DataEntityWaveformAnalysisParameterEntity( IWaveformDataEntity dataEntity, AnalysisParameterDefinition definition )
        : base( dataEntity, definition )
    {
        if( dataEntity is null )
            throw new ArgumentNullException( nameof( dataEntity ) );

        m_dataEntity = dataEntity;
    }
}
