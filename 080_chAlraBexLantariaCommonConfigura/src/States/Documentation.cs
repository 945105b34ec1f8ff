namespace ch.AlraBex.Lantaria.Common.Configuration.States
{
	internal static class Documentation
	{
		internal const string TheMachineStatesContainer = "belremex://shared/images/machinestatescontainer";
	}
}
