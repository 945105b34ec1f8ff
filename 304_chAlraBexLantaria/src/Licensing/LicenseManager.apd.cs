namespace ch.AlraBex.Lantaria.Licensing
{
	public static partial class LicenseManager
	{
		public static void Validate(IProductInfoParser productInfoParser)
		{
			if (productInfoParser == null)
			{
				throw new ArgumentNullException(nameof(productInfoParser));
			}
			if (string.IsNullOrEmpty(productInfoParser.ProductInfo))
			{
				throw new LicenseNotFoundException(LantariaResources.ResourceManager, nameof(LantariaResources.PackageName), null, productInfoParser.Name);
			}
		}

		public static IProductInfoParser GetProductInfoParser(Guid productGuid)
		{
			if (LantariaProductInfoParser.Instance.Guid == productGuid)
			{
				return LantariaProductInfoParser.Instance;
			}
			return null;
		}
	}
}
