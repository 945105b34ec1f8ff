namespace ch.AlraBex.Lantaria.Licensing
{
	public partial class LicenseManager
	{
		public static bool IsAllowed(IProductInfoParser productInfoParser, int feature)
		{
			return TryGetInformation(productInfoParser, feature, out bool allowed) && allowed;
		}
	}
}
