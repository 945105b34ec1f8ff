/*
 * Base wrapper factory with rank 0: it accepts every IDataEntity and wraps it in a
 * DataEntityDataSourceWrapper. The vector and waveform factories override all three members, with
 * rank 10.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;

namespace ch.AlraBex.Lantaria.Client.Plot;

internal class AbstractSeriesDocumentModelDataSourceWrapperFactory : ISeriesDocumentModelDataSourceWrapperFactory
{
    public virtual int Rank => 0;

    public virtual bool IsApplicable(ILantariaEntity entity)
    {
        return entity is IDataEntity;
    }

    public virtual ISeriesDocumentModelDataSourceWrapper GetInstance(ILantariaEntity entity)
    {
        return new DataEntityDataSourceWrapper((IDataEntity)entity);
    }
}
