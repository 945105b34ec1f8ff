using System.Globalization;
using System.Resources;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices
{
	internal static class LantariaCommonStrings
	{
		private static ResourceManager _resourceManager;

		public static ResourceManager ResourceManager => _resourceManager ??= new ResourceManager(typeof(LantariaCommonStrings).FullName, typeof(LantariaCommonStrings).Assembly);

		public static CultureInfo Culture { get; set; }

		public static string AQueueElementHasBeenTrashed => ResourceManager.GetString(nameof(AQueueElementHasBeenTrashed), Culture);

		public static string AddedLiveEventsGroupEntityController => ResourceManager.GetString(nameof(AddedLiveEventsGroupEntityController), Culture);

		public static string ClearedLiveEventsGroupEntityController => ResourceManager.GetString(nameof(ClearedLiveEventsGroupEntityController), Culture);

		public static string CommunicationExceptionDuringEventGroupConsumptionException1 => ResourceManager.GetString(nameof(CommunicationExceptionDuringEventGroupConsumptionException1), Culture);

		public static string EventHasBeenDroppedAmount => ResourceManager.GetString(nameof(EventHasBeenDroppedAmount), Culture);

		public static string GroupNotifierThreadName => ResourceManager.GetString(nameof(GroupNotifierThreadName), Culture);

		public static string GroupQueueFilledReason => ResourceManager.GetString(nameof(GroupQueueFilledReason), Culture);

		public static string OtherExceptionDuringEventGroupConsumptionException1 => ResourceManager.GetString(nameof(OtherExceptionDuringEventGroupConsumptionException1), Culture);

		public static string RemovedLiveEventsGroupEntityController => ResourceManager.GetString(nameof(RemovedLiveEventsGroupEntityController), Culture);

		public static string StoppedNotifierThreadBecauseOfAnUnexpectedStateException => ResourceManager.GetString(nameof(StoppedNotifierThreadBecauseOfAnUnexpectedStateException), Culture);

		public static string StoppedNotifierThreadForTerminatedEventGroup => ResourceManager.GetString(nameof(StoppedNotifierThreadForTerminatedEventGroup), Culture);

		public static string ThreadExtra => ResourceManager.GetString(nameof(ThreadExtra), Culture);
	}
}
