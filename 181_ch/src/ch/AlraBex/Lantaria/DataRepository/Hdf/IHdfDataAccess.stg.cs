using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
	public partial interface IHdfDataAccess
	{
		new IHdfDataReader GetReader(DataFilter filter, bool headerOnly, bool callingThreadAlreadyHoldLock = false);

		new IHdfDataWriter GetWriter(IHdDataFileOptions hdDataFileOptions, bool callingThreadAlreadyHoldLock = false);
	}
}
