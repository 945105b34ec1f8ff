namespace ch.AlraBex.Lantaria.Configuration.Cm
{
	public static class CmPropertyNames
	{
		public const string Processing = "Processing";

		public const string UseCustomFullDisplayValues = "UseCustomFullDisplayValues";
	}
}
