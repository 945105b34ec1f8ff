namespace ch.AlraBex.Lantaria.Licensing
{
	public partial class LicenseManager
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger("LicenseManager");

		public static bool TryGetInformation<T>(IProductInfoParser productInfoParser, int property, out T information)
		{
			information = default(T);
			if (productInfoParser == null || string.IsNullOrEmpty(productInfoParser.ProductInfo))
			{
				return false;
			}
			try
			{
				information = productInfoParser.GetInformation<T>(property);
				return true;
			}
			catch (Exception ex)
			{
				_logger.Debug(ex, "No licence information " + property + " for " + productInfoParser.ShortName);
				information = default(T);
				return false;
			}
		}
	}
}
