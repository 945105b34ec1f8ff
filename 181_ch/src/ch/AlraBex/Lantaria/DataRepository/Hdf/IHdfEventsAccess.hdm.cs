using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hdf.Common;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
	public partial interface IHdfEventsAccess
	{
		PurgeInformation Purge(DataRepositoryContentIdentifier contentIdentifier, TimeRange rangeToPurge);
	}
}
