/*
 * A plain value record that ReadStatus fills from one status response and StatusReceived delivers.
 * Being a struct, it is copied into the event arguments, so each listener gets its own snapshot.
 */
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.States.Dms;

namespace ch.AlraBex.Lantaria.SystemManager.Dms
{
    internal struct DmsControllerStatus
    {
        #region Properties

        public OperatingMode OperatingMode { get; set; }

        public bool LockedStatus { get; set; }

        public bool GlobalTimeSynchronized { get; set; }

        public bool InternalTimeSynchronized { get; set; }

        public bool InternalTimeMaster { get; set; }

        public bool MaxNumberOfConnectionsReached { get; set; }

        public uint NumberOfConnections { get; set; }

        public bool EthernetLeftPortLinked { get; set; }

        public bool EthernetRightPortLinked { get; set; }

        public bool EthernetGatewayPortLinked { get; set; }

        public bool MemoryDiagnosticOk { get; set; }

        public bool AnalogChainDiagnosticOk { get; set; }

        public bool PowerSupplyDiagnosticOk { get; set; }

        public bool TemperatureDiagnosticOk { get; set; }

        public bool DspCpuLoadDiagnosticOk { get; set; }

        public bool RealTimeNetworkDiagnosticOk { get; set; }

        public bool EthernetLeftPortRxQualityDiagnosticOk { get; set; }

        public bool EthernetRightPortRxQualityDiagnosticOk { get; set; }

        public bool EthernetGatewayPortRxQualityDiagnosticOk { get; set; }

        /// <summary>
        /// DsiMaster and PtpOffset stay false and 0 when the packet description lacks them, and
        /// every field keeps its default when the device's response is not a success.
        /// </summary>
        public bool DsiMaster { get; set; }

        /// <summary>
        /// Empty when the device reports a zero-length pairing string; null only in a default
        /// instance.
        /// </summary>
        public string PairedDevice { get; set; }

        public IncompatibilityOperatingModeStatus Incompatibility { get; set; }

        public float PtpOffset { get; set; }

        #endregion Properties
    }
}
