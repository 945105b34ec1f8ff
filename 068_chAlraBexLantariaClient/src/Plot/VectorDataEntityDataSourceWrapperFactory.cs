using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;

namespace ch.AlraBex.Lantaria.Client.Plot;

/// <summary>
/// Rank 10 outranks the generic data entity factory for vector entities.
/// </summary>
internal class VectorDataEntityDataSourceWrapperFactory : AbstractSeriesDocumentModelDataSourceWrapperFactory
{
    public override int Rank => 10;

    public override bool IsApplicable(ILantariaEntity entity)
    {
        return entity is IVectorDataEntity;
    }

    public override ISeriesDocumentModelDataSourceWrapper GetInstance(ILantariaEntity entity)
    {
        return new VectorDataEntityDataSourceWrapper((IVectorDataEntity)entity);
    }
}
