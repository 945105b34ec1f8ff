namespace ch.AlraBex.Lantaria.Server.Client.Infrastructure
{
	public static class RegionNames
	{
		public const string RootRegionName = "RootRegion";

		public const string MainTabRegionName = "MainTabRegion";
	}
}
