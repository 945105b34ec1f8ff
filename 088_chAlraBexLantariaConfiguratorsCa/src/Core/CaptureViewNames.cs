namespace ch.AlraBex.Lantaria.Configurators.Capture.Core
{
	public static class CaptureViewNames
	{
		public const string MainSections = "MainSections";

		public const string MachineryRoot = "MachineryRoot";
	}
}
