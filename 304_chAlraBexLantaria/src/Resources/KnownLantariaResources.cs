namespace ch.AlraBex.Lantaria.Resources
{
	public static class KnownLantariaResources
	{
		public const string Names_Units = "ch.AlraBex.Resources.LantariaCommon";
	}
}
