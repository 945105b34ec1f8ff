using ch.AlraBex.Lantaria.Licensing;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerInformation;
using IServerInformationService = ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerInformation.IServerInformationService;

namespace ch.AlraBex.Lantaria.Server.Communication.Server.Services.ServerInformation
{
	internal static class ServerCommunicationConstants
	{
		public const string SERVICE_INFORMATION_LOGGER_NAME = nameof(ServerInformationService);
	}

	internal static class ServerInformationMethodsNames
	{
		public const string GET_INFORMAL_VERSION_METHOD_NAME = nameof(IServerInformationService.GetInformalVersion);
		public const string GET_INTERFACE_VERSION_METHOD_NAME = nameof(IServerInformationService.GetInterfaceVersion);
		public const string GET_LIVE_DATA_SUPPORT_METHOD_NAME = nameof(IServerInformationService.GetLiveDataSupport);
		public const string GET_HISTORICAL_DATA_SUPPORT_METHOD_NAME = nameof(IServerInformationService.GetHistoricalDataSupport);
		public const string GET_STATIC_DATA_SUPPORT_METHOD_NAME = nameof(IServerInformationService.GetStaticDataSupport);
		public const string GET_DYNAMIC_DATA_SUPPORT_METHOD_NAME = nameof(IServerInformationService.GetDynamicDataSupport);
		public const string GET_CONNECT_METHOD_NAME = nameof(IServerInformationService.Connect);
		public const string GET_DISCONNECT_METHOD_NAME = nameof(IServerInformationService.Disconnect);
		public const string GET_IS_AUTHORIZED_CLIENT_METHOD_NAME = nameof(IServerInformationService.IsAuthorizedClient);
		public const string GET_TIME_ZONE_INFO_METHOD_NAME = nameof(IServerInformationService.GetTimeZoneInfo);
		public const string GET_CONFIGURATION_IDENTIFIER_METHOD_NAME = nameof(IServerInformationService.GetConfigurationIdentifier);
		public const string GET_SET_CONFIGURATION_IDENTIFIER_METHOD_NAME = nameof(IServerInformationService.SetConfigurationIdentifier);
		public const string GET_INSTANCE_NAME_METHOD_NAME = nameof(IServerInformationService.GetInstanceName);
	}

	internal static class ServerInformationNotificationsNames
	{
		public const string SERVER_TIMEZONE_INFO_CHANGE_NOTIFICATION_NAME = nameof(ServerTimezoneInfoChangeNotification);
		public const string SERVER_RESTART_NOTIFICATION_NAME = nameof(ServerRestartNotification);
		public const string SUBRSCRIBE_TO_SERVER_TIMEZONE_INFO_CHANGE_NOTIFICATION_METHOD_NAME = nameof(IServerInformationService.SubscribeToServerTimezoneInfoChanges);
		public const string UNSUBSCRIBE_FROM_SERVER_TIMEZONE_INFO_CHANGE_NOTIFICATION_METHOD_NAME = nameof(IServerInformationService.UnsubscribeFromServerTimezoneInfoChanges);
		public const string SUBSCRIBE_TO_SERVER_RESTART_NOTIFICATION_METHOD_NAME = nameof(IServerInformationService.SubscribeToServerRestart);
		public const string UNSUBSCRIBE_FROM_SERVER_RESTART_NOTIFICATION_METHOD_NAME = nameof(IServerInformationService.UnsubscribeFromServerRestart);
	}

	internal static class ServerInformationNotificationNotifications
	{
		public const string CORE_MANAGER_RESTARTING_NOTIFY_NOTIFICATION_NAME = "CoreManagerRestarting";
		public const string GENERALINFORMATIONSMANAGER_CURRENTTIMEZONEINFOCHANGED_NOTIFY_NOTIFICATION_NAME = "GeneralInformationsManagerCurrentTimeZoneInfoChanged";
	}

	internal static class LicenseRequestedFeatures
	{
		public const int LIVE = (int)LantariaProductInfoParser.LantariaFeature.DataLive;
		public const int HISTORY = (int)LantariaProductInfoParser.LantariaFeature.DataDbRead;
		public const int STATIC = (int)LantariaProductInfoParser.LantariaFeature.StaticData;
		public const int DYNAMIC = (int)LantariaProductInfoParser.LantariaFeature.DynamicData;
		public const int REMOTECONNECTION = (int)LantariaProductInfoParser.LantariaFeature.RemoteAccess;
	}
}
