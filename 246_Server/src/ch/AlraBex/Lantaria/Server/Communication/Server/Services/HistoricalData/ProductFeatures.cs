using ch.AlraBex.Lantaria.Licensing;

namespace ch.AlraBex.Lantaria.Server.Communication.Server.Services.HistoricalData
{
	internal static class ProductFeatures
	{
		public const int DynamicDataOutput = (int)LantariaProductInfoParser.LantariaFeature.DataDbRead;
		public const int DynamicDataRead = (int)LantariaProductInfoParser.LantariaFeature.DynamicData;
		public const int StaticDataOutput = (int)LantariaProductInfoParser.LantariaFeature.StaticData;
	}
}
