namespace ch.AlraBex.Lantaria
{
	public static class PerformanceMonitoringConstants
	{
		public const string CategoryGroupSystemPerformance = "System Performance";

		public const string Bytes = "MB";

		public const string Percent = "%";
	}
}
