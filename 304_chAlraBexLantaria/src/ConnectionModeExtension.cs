namespace ch.AlraBex.Lantaria
{
	public static class ConnectionModeExtension
	{
		public static string ToLocalizedString(this ConnectionMode connectionMode)
		{
			return connectionMode.ConvertEnumValueToDisplayName();
		}
	}
}
