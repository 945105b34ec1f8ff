namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.ChannelProcessing
{
	public static class AngleExtensions
	{
		public static AngleValue Deg(this float value)
		{
			return new AngleValue(value, SystemUnitsProvider.Units.Degree, AngleConvention.DefaultConvention);
		}
	}
}
