namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	internal static class HdStructuralUpdaterConstants
	{
		public const string V1_0VersionString = "1.0";

		public const string V1_1VersionString = "1.1";
	}
}
