namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices
{
	internal static class AssemblyHelper
	{
		public static string AssemblyName => typeof(AssemblyHelper).Assembly.GetName().Name;
	}
}
