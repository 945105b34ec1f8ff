/*
 * Data entity wrapper for vector entities that adds amplitude and phase physical quantities. The
 * amplitude is read through the entity's IAlarmsOwner view.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities.Vibration;

namespace ch.AlraBex.Lantaria.Client.Plot;

internal class VectorDataEntityDataSourceWrapper : DataEntityDataSourceWrapper, IVectorDataEntityDataSourceWrapper
{
    private readonly IVectorDataEntity m_vectorDataEntity;

    public PhysicalQuantity AmplitudePhysicalQuantity => ((IAlarmsOwner)m_vectorDataEntity).PhysicalQuantity;

    public PhysicalQuantity PhasePhysicalQuantity => m_vectorDataEntity.PhasePhysicalQuantity;

    public VectorDataEntityDataSourceWrapper(IVectorDataEntity dataEntity) :
        base(dataEntity)
    {
        // No null check is needed here: the base constructor already throws for null.
        m_vectorDataEntity = dataEntity;
    }
}
