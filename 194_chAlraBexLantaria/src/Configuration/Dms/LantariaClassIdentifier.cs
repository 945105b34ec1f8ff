namespace ch.AlraBex.Lantaria.Configuration.Dms
{
	internal static class LantariaClassIdentifier
	{
		public const string DmsDataEntity = "DmsDataEntity";

		public const string DmsPhysicalValueConstantEntity = "DmsPhysicalValueConstantEntity";
	}
}
