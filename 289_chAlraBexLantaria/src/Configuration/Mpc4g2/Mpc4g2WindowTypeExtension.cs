namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	public static class Mpc4g2WindowTypeExtension
	{
		public static string ToLocalizedString(this Mpc4g2WindowType windowType)
		{
			return windowType.ConvertEnumValueToDisplayName();
		}
	}
}
