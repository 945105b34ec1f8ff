using System.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public interface IRowParser
	{
		TItem ParseRow<TItem>(IDataReader reader) where TItem : class, ILantariaItem;
	}
}
