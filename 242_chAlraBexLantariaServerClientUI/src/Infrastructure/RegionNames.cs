namespace ch.AlraBex.Lantaria.Server.Client.Infrastructure
{
	public static class RegionNames
	{
		public const string MainTabRegionName = "MainTabRegion";
	}
}
