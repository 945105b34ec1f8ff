namespace ch.AlraBex.Lantaria.Licensing
{
	public static partial class LicenseFlags
	{
		public const int StaticDataInterface = (int)LantariaProductInfoParser.LantariaFeature.StaticData;

		public const int DynamicDataInterface = (int)LantariaProductInfoParser.LantariaFeature.DynamicData;

		public const int HdaFile = (int)LantariaProductInfoParser.LantariaFeature.DisplayHistoricalData;
	}
}
