namespace ch.AlraBex.Lantaria.Client.Vision
{
	public static class ISampleLoader
	{
		public const string FileExtension = ".vshda";
	}
}
