namespace ch.AlraBex.Lantaria.Licensing
{
	public enum Feature
	{
		XSR = 1,
		DynamicData = 2,
		StaticData = 3
	}

	public static partial class LicenseManager
	{
		public static event EventHandler<LicenseStateChangedEventArgs> LicenseStateChanged;

		public static void Validate(IProductInfoParser productInfoParser, int feature)
		{
			if (!IsAllowed(productInfoParser, feature))
			{
				throw new LicenseException(productInfoParser?.Guid ?? Guid.Empty, feature, LantariaResources.ResourceManager, nameof(LantariaResources.PackageName));
			}
		}
	}
}
