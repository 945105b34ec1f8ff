namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion.UpdaterHelper
{
	internal static class CommonStateFieldNames
	{
		public const string STATE_ID = "StateId";

		public const string STATE_REFERENCE = "StateReference";
	}
}
