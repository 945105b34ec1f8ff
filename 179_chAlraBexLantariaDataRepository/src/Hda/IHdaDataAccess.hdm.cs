using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataRepository.Hda
{
	public partial interface IHdaDataAccess
	{
		new IHdaDataWriter GetWriter(IHdDataFileOptions hdDataFileOptions, bool callingThreadAlreadyHoldLock = false);
	}
}
