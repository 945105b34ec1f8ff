namespace ch.AlraBex.Lantaria.Localization
{
	public static class CultureInfoExtensions
	{
		public const char BlankChar = ' ';
	}
}
