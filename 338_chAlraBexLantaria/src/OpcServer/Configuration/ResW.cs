namespace ch.AlraBex.Lantaria.OpcServer.Configuration
{
	internal static class ResW
	{
		public const string ID_KEY_OPC_UPDATE_RATE = nameof(OpcServerConfiguration.UpdateRate);

		public const string ID_KEY_OPC_IDENTIFIER = nameof(OpcServerConfiguration.ServerIdentifier);

		public const string ID_KEY_OPC_DATA_TYPES_TO_PUBLISH = nameof(OpcServerConfiguration.PublishedTypes);

		public const string ID_KEY_OPC_DATA_ACCESS_OPTIONS = nameof(OpcServerConfiguration.LiveDataAccessEnabled);
	}
}
