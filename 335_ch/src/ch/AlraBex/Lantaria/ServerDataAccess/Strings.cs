namespace ch.AlraBex.Lantaria.ServerDataAccess
{
    internal static class Strings
    {
        internal const string ActivationState = "ActivationState";

        internal const string Address = "Address";

        internal const string AddressOrHostName = "AddressOrHostName";

        internal const string AnalogMaximum = "AnalogMaximum";

        internal const string AnalogMinimum = "AnalogMinimum";

        internal const string BaudRate = "BaudRate";

        internal const string BooleanTypeCode = "BooleanTypeCode";

        internal const string ByteOrder = "ByteOrder";

        internal const string ByteOrderTypeCode = "ByteOrderTypeCode";

        internal const string CodingMechanism = "CodingMechanism";

        internal const string ConfigurationMessageBody = "ConfigurationMessageBody";

        internal const string Connected = "Connected";

        internal const string ConnectionMode = "ConnectionMode";

        internal const string ConnectionState = "ConnectionState";

        internal const string DataBits = "DataBits";

        internal const string DataDescription = "DataDescription";

        internal const string DataType = "DataType";

        internal const string DefaultRectifier = "DefaultRectifier";

        internal const string DigitalDataTypeTypeCode = "DigitalDataTypeTypeCode";

        internal const string DiscoveredServerIdentifier = "DiscoveredServerIdentifier";

        internal const string DurationTypeCode = "DurationTypeCode";

        internal const string EthernetModbusMaster = "EthernetModbusMaster";

        internal const string EventCollector = "EventCollector";

        internal const string EventService = "EventService";

        internal const string Faultiness = "Faultiness";

        internal const string Hash = "Hash";

        internal const string IPAddressTypeCode = "IPAddressTypeCode";

        internal const string Id = "Id";

        internal const string Identifier = "Identifier";

        internal const string InheritClauses = "InheritClauses";

        internal const string InheritsEthernetModbusMaster = "InheritsEthernetModbusMaster";

        internal const string InheritsModbusRegister = "InheritsModbusRegister";

        internal const string InheritsQuantityProposal = "InheritsQuantityProposal";

        internal const string InheritsSerialModbusMaster = "InheritsSerialModbusMaster";

        internal const string InheritsServer = "InheritsServer";

        internal const string InlineObject = "InlineObject";

        internal const string InstallNumber = "InstallNumber";

        internal const string InstanceName = "InstanceName";

        internal const string Int32TypeCode = "Int32TypeCode";

        internal const string LocalInterfaceAddress = "LocalInterfaceAddress";

        internal const string MemorySpace = "MemorySpace";

        internal const string MessageBody = "MessageBody";

        internal const string ModbusMemorySpaceTypeCode = "ModbusMemorySpaceTypeCode";

        internal const string Name = "Name";

        internal const string Object = "Object";

        internal const string Parity = "Parity";

        internal const string ParityTypeCode = "ParityTypeCode";

        internal const string PhysicalQuantityTypeCode = "PhysicalQuantityTypeCode";

        internal const string Polling = "Polling";

        internal const string PollingCycle = "PollingCycle";

        internal const string Port = "Port";

        internal const string PortName = "PortName";

        internal const string Precision = "Precision";

        internal const string Property = "Property";

        internal const string PropertyName = "PropertyName";

        internal const string ProtocolTypeTypeCode = "ProtocolTypeTypeCode";

        internal const string QuantityName = "QuantityName";

        internal const string QuantityProposal = "QuantityProposal";

        internal const string Radius = "Radius";

        internal const string Rectifier = "Rectifier";

        internal const string RectifierTypeCode = "RectifierTypeCode";

        internal const string ReferenceId = "ReferenceId";

        internal const string RemoteServer = "RemoteServer";

        internal const string Resolve = "Resolve";

        internal const string SerialModbusMaster = "SerialModbusMaster";

        internal const string SerialOrEthernetModbusMaster = "SerialOrEthernetModbusMaster";

        internal const string SerialTransmissionModeTypeCode = "SerialTransmissionModeTypeCode";

        internal const string Server = "Server";

        internal const string SingleTypeCode = "SingleTypeCode";

        internal const string SpecifiedServerIdentifier = "SpecifiedServerIdentifier";

        internal const string StopBits = "StopBits";

        internal const string StopBitsTypeCode = "StopBitsTypeCode";

        internal const string StringTypeCode = "StringTypeCode";

        internal const string TransmissionMode = "TransmissionMode";

        internal const string TransportProtocolType = "TransportProtocolType";

        internal const string TypeCode = "TypeCode";

        internal const string UInt16TypeCode = "UInt16TypeCode";

        internal const string Unit = "Unit";

        internal const string UnitTypeCode = "UnitTypeCode";

        internal const string Value = "Value";

        internal const string VisibilityStatus = "VisibilityStatus";

        internal const string VisibilityStatusTypeCode = "VisibilityStatusTypeCode";

        internal const string Visible = "Visible";

        internal const string Vitality = "Vitality";
    }
}
