/*
 * Sets up a "Live Data" performance counter category with two counters for the live data manager:
 * a gauge of pending client calls and a per-second rate of data items sent to clients. It hands
 * out instances of these counters on request. The category object is built once in the
 * constructor, is the source of every instance both Create methods return, and is released by
 * Dispose.
 */
using System.Diagnostics;
using ch.AlraBex.Lantaria;

namespace ch.AlraBex.Lantaria.UserDataMultiplexer
{
   internal class LiveDataPerformanceCounters : System.IDisposable
   {
      #region Methods
      public LiveDataPerformanceCounters(string serverInstanceName)
      {
         _serverInstanceName = serverInstanceName;
         var instanceName = "Live Data Manager" + serverInstanceName;
         var counters = new LantariaPerformanceCounterDescriptionCollection();
         // NumberOfItems32 reports the latest raw value, which suits a count of calls still in
         // progress.
         counters.Add("Pending Client Calls", PerformanceCounterType.NumberOfItems32, instanceName);
         // RateOfCountsPerSecond32 turns increments into a rate between samples, so callers only
         // add the number of items sent.
         counters.Add("Data Items Sent to Client(s)/sec", PerformanceCounterType.RateOfCountsPerSecond32, instanceName);
         _counterCreator = new LantariaPerformanceCounterCategory("Live Data", counters);
      }

      public IPerformanceCounter CreatePendingClientCallCountCounter(string counterInstanceName)
      {
         // Both Create methods derive the instance name the same way, from
         // CounterInstanceNamePattern, which is built from the server instance name.
         string instanceName = string.Format(CounterInstanceNamePattern, counterInstanceName);
         return _counterCreator.CreateCounterInstance("Pending Client Calls", instanceName);
      }

      public IPerformanceCounter CreateDataItemSentToClientCounter(string counterInstanceName)
      {
         string instanceName = string.Format(CounterInstanceNamePattern, counterInstanceName);
         return _counterCreator.CreateCounterInstance("Data Items Sent to Client(s)/sec", instanceName);
      }

      public void Dispose()
      {
         _counterCreator.Dispose();
      }
      #endregion Methods

      #region Fields
      private const string CATEGORY_BASE_NAME = "Live Data Manager";
      private const string PENDING_CLIENT_CALL_COUNT_NAME = "Pending Client Calls";
      private const string DATA_ITEM_SENT_TO_CLIENT = "Data Items Sent to Client(s)/sec";

      private readonly string _serverInstanceName;
      private readonly LantariaPerformanceCounterCategory _counterCreator;
      #endregion Fields

      #region Properties
      private string CounterInstanceNamePattern
      {
         get
         {
            return "Live Data Manager " + _serverInstanceName;
         }
      }
      #endregion Properties
   }
}
