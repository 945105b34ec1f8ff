namespace ch.AlraBex.Lantaria.DataRepository.Hd.StructuralUpdaters
{
	public static class HdDirectoryNames
	{
		public const string Configuration = "Configuration";
	}
}
