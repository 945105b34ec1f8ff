using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
	public partial interface IHdfStatesAccess
	{
		new IHdfStatesWriter GetWriter(IHdStatesFileOptions statesFileOptions, bool callingThreadAlreadyHoldLock = false);
	}
}
