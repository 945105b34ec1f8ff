namespace ch.AlraBex.Lantaria.Common.Configuration
{
	internal static class PersistObjects
	{
		public const string AnalogOutput = "AnalogOutput";
	}
}
