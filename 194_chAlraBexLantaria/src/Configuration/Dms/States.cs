namespace ch.AlraBex.Lantaria.Configuration.Dms
{
	public static class States
	{
		public const string LocalPath = "ch.AlraBex.Lantaria.Configuration.Dms.States.xsd";
	}
}
