namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.StatusInfoGetter
{
	public enum Mpc4g2ConfigurationStatus : uint
	{
		InvalidConfigCrc = 0,
		Configured = 1,
		Unknown = 2,
		NotInitialised = 3,
		Equal = 4,
		Partial = 5,
		Full = 6
	}
}
