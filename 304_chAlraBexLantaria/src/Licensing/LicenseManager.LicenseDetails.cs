namespace ch.AlraBex.Lantaria.Licensing
{
	public static partial class LicenseManager
	{
		public static string GetLicenseDetails()
		{
			LantariaProductInfoParser parser = LantariaProductInfoParser.Instance;
			if (parser.ProductInfo == null && !parser.IsDemo)
			{
				return string.Empty;
			}
			return parser.GetDetails();
		}
	}
}
