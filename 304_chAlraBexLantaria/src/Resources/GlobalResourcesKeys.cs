namespace ch.AlraBex.Lantaria.Resources
{
	public static class GlobalResourcesKeys
	{
		public const string NAME = "Name";
	}
}
