namespace ch.AlraBex.Lantaria.Client.DataInterfaces
{
	internal static class LoggerNames
	{
		public const string LiveData = "LiveData";
	}
}
