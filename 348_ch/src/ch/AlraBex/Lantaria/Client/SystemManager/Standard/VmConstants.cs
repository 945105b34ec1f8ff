namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard
{
	internal static class VmConstants
	{
		internal static class FileExtensions
		{
			public const string Database = ".vshdf";
		}
	}
}
