/*
 * Logging rule with no condition: every data item of each consumed batch is handed to
 * AddDataItemsToLog, and its logging rate is a fixed zero.
 */
namespace ch.AlraBex.Lantaria.Server.Core.DataLogging
{
    using Lantaria.Common.Configuration.DataStorage.DataLogging;
    using Lantaria.Configuration.Utils.DataHandling;
    using System;

    internal class LogAllGatewayDataLoggingRule : DataLoggingRule<Lantaria.Common.Configuration.DataStorage.DataLogging.LogAllGatewayDataLoggingRule>
    {
        public override string Name
        {
            get
            {
                return $"LogAllGatewayDataLoggingRule";
            }
        }

        protected override TimeSpan LoggingRate
        {
            get
            {
                return TimeSpan.Zero;
            }
        }

        public LogAllGatewayDataLoggingRule(EntityControllerGetter controllerGetter, Lantaria.Common.Configuration.DataStorage.DataLogging.LogAllGatewayDataLoggingRule dataStorageRule, bool logData)
            : base(controllerGetter, dataStorageRule, logData)
        {
        }

        /// <summary>
        /// States and events in the batch are not passed on; only consumedData.Data is.
        /// </summary>
        protected override void AddDataToLog(IConsumedData consumedData, DataLoggingEvaluationResult dataToLog)
        {
            AddDataItemsToLog(dataToLog, consumedData.Data);
        }
    }
}
