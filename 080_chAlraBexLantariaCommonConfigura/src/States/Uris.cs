namespace ch.AlraBex.Lantaria.Common.Configuration.States
{
	internal static class Uris
	{
		public static string CustomMachineStateImage => ResourceStrings.Get(48454);
	}
}
