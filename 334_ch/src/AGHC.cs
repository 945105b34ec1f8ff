internal static class AGHC
{
	internal static class Name
	{
		internal static string Session => global::StringTable.Get(15594);
	}

	internal static class Message
	{
		internal static string LantariaServer_WaitingForConnectionChange => global::StringTable.Get(14871);

		internal static string LantariaServer_DataMappingDataEntityNotPresentOrInactive => global::StringTable.Get(14930);

		internal static string LantariaServer_ServerDisconnected => global::StringTable.Get(15285);

		internal static string LantariaServer_ServerConnectionRecovered => global::StringTable.Get(15346);

		internal static string LantariaServer_NotFindAddress => global::StringTable.Get(13367);

		internal static string LantariaServer_ConnectionNotCreated => global::StringTable.Get(13392);

		internal static string LantariaServer_InvalidArgument => global::StringTable.Get(13491);

		internal static string LantariaServer_ConnectionNotFound => global::StringTable.Get(13477);

		internal static string LantariaServer_DataMappingAdded => global::StringTable.Get(13464);

		internal static string LantariaServer_DataMappingCreationAdded => global::StringTable.Get(12288);

		internal static string LantariaServer_DataMappingUpdateFailed => global::StringTable.Get(12398);

		internal static string LantariaServer_LiveProviderNotFound => global::StringTable.Get(12364);
	}
}
