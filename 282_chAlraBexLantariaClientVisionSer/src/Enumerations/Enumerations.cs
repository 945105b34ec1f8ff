/*
 * Declares two integer-backed enums, each marked for both protobuf-net and DataContract
 * serialization, that name a time range's data source and a tool window's visibility.
 */
namespace ch.AlraBex.Lantaria.Client.Vision.Services.Communication.Definition.Enumerations {
    
    [ProtoBuf.ProtoContractAttribute(AsReferenceDefault=true)]
    [System.Runtime.Serialization.DataContractAttribute]
    public enum TimeRangeMode : int {
        
        /// <summary>
        /// Zero, so an unset field or default(TimeRangeMode) reads as live data.
        /// </summary>
        LiveData = 0,
        
        HistoricalDataBasedOnMachineStates = 1,
        
        HistoricalDataBasedOnAlarm = 2,
        
        HistoricalDataBasedOnCustomConfiguration = 3,
    }
    
    [ProtoBuf.ProtoContractAttribute(AsReferenceDefault=true)]
    [System.Runtime.Serialization.DataContractAttribute]
    public enum ToolWindowVisibleState : int {
        
        /// <summary>
        /// Zero, so default(ToolWindowVisibleState) means visible.
        /// </summary>
        Visible = 0,
        
        Collapsed = 1,
        
        Hidden = 2,
    }
}
