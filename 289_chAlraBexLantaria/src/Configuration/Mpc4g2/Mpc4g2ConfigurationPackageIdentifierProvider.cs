namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

public static class Mpc4g2ConfigurationPackageIdentifierProvider
{
	public const string Id = "cb7b22f6-7f2d-447c-8fd3-38a8e413c9c1";
}
