namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	internal static class Mpc4g2ImageAssemblyResolver
	{
		public const string DifferentialExpansionCollar = "pack://application:,,,/Lantaria.Configuration.Mpc4g2;Component/Images/Mpc4g2DiffExpansionCollarBlock24.png";
	}
}
