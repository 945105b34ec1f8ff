/*
 * Defines the performance counter category used by historical data requests: a pending-call count
 * and a sent-items rate per second. The static constructor builds the category name from
 * m_serverInstanceName, which Initialize sets. CounterInstanceNamePattern reads that field each
 * time it is used.
 */
using System.Diagnostics;
using ch.AlraBex.Lantaria.Common.Configuration.Items;

namespace ch.AlraBex.Lantaria.Server.WCF.Server.Services
{
	internal static class HistoricalDataServicePerformanceCounters
	{
		private const string CATEGORY_BASE_NAME = "Historical Data Service";

		public const string PENDING_CLIENT_CALL_COUNT_NAME = "Pending Client Calls";
		public const string DATA_ITEM_SENT_TO_CLIENT = "Data Items Sent to Client(s)/sec";

		private static string m_serverInstanceName;

		public static LantariaPerformanceCounterCategory CounterCreator { get; }

		public static string CounterInstanceNamePattern => $"LANTARIAServer:{m_serverInstanceName}";

		/// <summary>
		/// Runs once, on first use of the type, so the category name takes whatever
		/// m_serverInstanceName holds at that moment.
		/// </summary>
		static HistoricalDataServicePerformanceCounters()
		{
			var fullCategoryName = $"{CATEGORY_BASE_NAME}_{m_serverInstanceName}";

			var definitions = new LantariaPerformanceCounterDescriptionCollection();
			definitions.Add(PENDING_CLIENT_CALL_COUNT_NAME, PerformanceCounterType.NumberOfItems32, fullCategoryName);
			definitions.Add(DATA_ITEM_SENT_TO_CLIENT, PerformanceCounterType.RateOfCountsPerSecond32, fullCategoryName);

			CounterCreator = new LantariaPerformanceCounterCategory(CATEGORY_BASE_NAME, definitions);
		}

		/// <summary>Used to know the name of the server associated with the strorage</summary>
		public static void Initialize(string serverInstanceName)
		{
			m_serverInstanceName = serverInstanceName;
		}
	}
}
