/*
 * Logs every data item that reaches a gateway rule's controllers, apart from items of entities
 * that the rule uses outside its group.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Server.Common;

namespace ch.AlraBex.Lantaria.Server.Core.DataLogging.DataLoggingEvaluators;

internal class GatewayDataLogger : DataStorageRuleDataLoggingEvaluatorBase<LogAllGatewayDataLoggingRule>
{
    public override string Name => "Gateway Data Logger";

    /// <summary>
    /// A get-only auto-property that is never assigned here, so it stays false.
    /// </summary>
    protected override bool PopulateDataBuffer { get; }

    /// <summary>
    /// Zero is handed to each group controller as its RequiredUpdateRate during base construction.
    /// </summary>
    protected override TimeSpan LoggingRate => TimeSpan.Zero;

    public GatewayDataLogger(IDataLoggingManager dataLoggingManager, EntityControllerGetter controllerGetter, LogAllGatewayDataLoggingRule dataStorageRule, bool logData, TimeSpan dataLoggingEvaluatorsBufferSize)
        : base(dataLoggingManager, controllerGetter, dataStorageRule, logData, dataLoggingEvaluatorsBufferSize)
    {
    }

    protected override void AddDataToLog(IConsumedData consumedData, DataLoggingEvaluationResult dataToLog)
    {
        // Passes all items of the consumed data through the base filter, so items from used
        // entities outside the group are left out.
        AddDataItemsToLog(dataToLog, consumedData.Data);
    }
}
