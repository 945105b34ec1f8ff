namespace ch.AlraBex.Lantaria.Client.Vision
{
	internal static class ApplicationLogger
	{
		public const string PROPERTIES_SEPARATOR = ", ";
	}
}
