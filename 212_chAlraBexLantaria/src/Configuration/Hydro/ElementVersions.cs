namespace ch.AlraBex.Lantaria.Configuration.Hydro
{
	public static class ElementVersions
	{
		public const int HydroProcessingBlockVersion_6 = 6;
	}
}
