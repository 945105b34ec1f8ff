namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon
{
	internal static class Strings
	{
		public const string ProjectTree_ConditionalCommandPrefix = "ProjectTree_ConditionalCommandPrefix";
	}
}
