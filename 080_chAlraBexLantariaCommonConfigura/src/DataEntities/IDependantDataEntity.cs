/*
 * Data entity with a source entity; TryCreateItem returns a bool telling whether it produced an
 * item from a source data item through its out parameter.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

public interface IDependantDataEntity : IDataEntity
{
    IDataEntity SourceDataEntity { get; }
    bool TryCreateItem(ILantariaDataItem sourceDataItem, out ILantariaDataItem item);
}
