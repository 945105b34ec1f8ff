using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public interface IDatabaseDataAccess : IDataAccess
	{
		IEnumerable<DataTableDefinition> DataTableDefinitions { get; }

		IDatabaseDataReader GetReader(DataFilter filter, bool headerOnly);

		IDatabaseDataReader GetReader(IEnumerable<ILantariaDataItemIdentifier> identifiers, DataType dataType);
	}
}
