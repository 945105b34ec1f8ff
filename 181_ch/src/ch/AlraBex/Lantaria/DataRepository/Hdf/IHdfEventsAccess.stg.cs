using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
	public partial interface IHdfEventsAccess
	{
		new IHdfEventsWriter GetWriter(IHdEventsFileOptions eventsFileOptions, bool callingThreadAlreadyHoldLock = false);
	}
}
