using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public class DataFilterWrapper : FilterWrapper<DataFilter, ILantariaDataEntityIdentifier, IDataEntity>
	{
		public override IEnumerable<ILantariaDataEntityIdentifier> EntityIdentifiers => Filter.EntityIdentifiers;

		public DataFilterWrapper(DataFilter filter, Func<ILantariaDataEntityIdentifier, IDataEntity> getEntity)
			: base(filter, getEntity)
		{
		}
	}
}
