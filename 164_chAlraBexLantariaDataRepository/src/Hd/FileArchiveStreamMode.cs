namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public enum FileArchiveStreamMode
	{
		Undefined,
		MemoryStream,
		SafeFinalizerFileStream,
		Read,
		Write,
		ReadOnly,
		ReadOnlyExclusive
	}
}
