namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
	internal static class LantariaStrings
	{
		public const string LAST_KNOWN_TIME_PROPERTY = "LastKnownServerTime";

		public const string SERVER_BACKUP_FILE = "Config-Server.xml";
	}
}
