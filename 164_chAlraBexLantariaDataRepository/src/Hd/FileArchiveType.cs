namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public enum FileArchiveType
	{
		NotPacked,
		System,
		Legacy
	}
}
