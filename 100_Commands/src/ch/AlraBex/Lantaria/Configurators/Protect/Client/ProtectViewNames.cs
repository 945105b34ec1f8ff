namespace ch.AlraBex.Lantaria.Configurators.Protect.Client
{
	public static class ProtectViewNames
	{
		public const string NoProjectOpenedView = "NoProjectOpenedView";

		public const string MainSections = "MainSections";

		public const string LayoutRoot = "LayoutRoot";
	}
}
