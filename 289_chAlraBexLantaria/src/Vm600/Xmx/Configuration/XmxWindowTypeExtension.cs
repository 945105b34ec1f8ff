namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
	public static class XmxWindowTypeExtension
	{
		public static string ToLocalizedString(this XmxWindowType windowType)
		{
			return windowType.ConvertEnumValueToDisplayName();
		}
	}
}
