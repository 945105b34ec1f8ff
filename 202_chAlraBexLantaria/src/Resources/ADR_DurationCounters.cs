namespace ch.AlraBex.Lantaria.DurationCounters.Resources
{
	internal static class ADR_DurationCounters
	{
		public const string DLLGUID = "5d0c7a3e-2b41-4f6e-9a87-c3e1f0b6d249";
	}
}
