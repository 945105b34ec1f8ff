using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.ModbusServer
{
    /// <summary>
    /// Contains data about a communication with a Modbus master.
    /// </summary>
    [ProtoContract]
    [DataContract]
    public class CommunicationMonitoringEvent
    {
        /// <summary>
        /// Mapping of Modbus function code with memory space.
        /// </summary>
        private static readonly Dictionary<byte, ModbusMemorySpace> m_memorySpaceByFunctionCode = new Dictionary<byte, ModbusMemorySpace>
        {
            {1, ModbusMemorySpace.CoilDiscretes},
            {2, ModbusMemorySpace.InputDiscretes},
            {3, ModbusMemorySpace.HoldingRegisters},
            {4, ModbusMemorySpace.InputRegisters}
        };

        /// <summary>
        /// Protobuf tags 1 to 5 fix the wire format of serialized events; renumbering or reusing a
        /// tag breaks reading events stored or sent earlier.
        /// </summary>
        [ProtoMember(1)]
        private byte m_functionCode;

        [ProtoMember(2)]
        private readonly string m_interfaceDescription;

        [ProtoMember(3)]
        private readonly DateTime m_timestamp;

        [ProtoMember(4)]
        private readonly byte[] m_messageFrame;

        [ProtoMember(5)]
        private readonly byte[] m_protocolDataUnit;

        /// <summary>
        /// Name of the Lantaria interface on which the communication occurred.
        /// </summary>
        public string InterfaceDescription
        {
            get { return m_interfaceDescription; }
        }

        /// <summary>
        /// Timestamp of the event.
        /// </summary>
        public DateTime Timestamp
        {
            get { return m_timestamp; }
        }

        /// <summary>
        /// Memory space being accessed by the Modbus function code.
        /// </summary>
        [ProtoIgnore]
        public ModbusMemorySpace MemorySpace
        {
            // Throws KeyNotFoundException for any function code other than 1 to 4, so ToString
            // also throws for such events.
            get { return m_memorySpaceByFunctionCode[m_functionCode]; }
        }

        /// <summary>
        /// Function code received.
        /// </summary>
        public byte FunctionCode
        {
            get { return m_functionCode; }
        }

        /// <summary>
        /// Address received.
        /// </summary>
        public byte Address
        {
            // Read from the end of the PDU, not the start: with a PDU of length n this is byte
            // n-3, the low byte of the start address in a 5-byte read request. A PDU shorter than
            // 3 bytes throws.
            get { return m_protocolDataUnit[m_protocolDataUnit.Length - 3]; }
        }

        /// <summary>
        /// Length received.
        /// </summary>
        public byte Length
        {
            // Last PDU byte, the low byte of the quantity field; quantities above 255 are
            // truncated to that byte.
            get { return m_protocolDataUnit[m_protocolDataUnit.Length - 1]; }
        }

        /// <summary>
        /// Full Modbus message frame received.
        /// </summary>
        public byte[] MessageFrame
        {
            get { return m_messageFrame; }
        }

        /// <summary>
        /// Protocol data unit received.
        /// </summary>
        public byte[] ProtocolDataUnit
        {
            get { return m_protocolDataUnit; }
        }

        /// <summary>
        /// Ctor needed by the serializer.
        /// </summary>
        public CommunicationMonitoringEvent()
        {}

        /// <summary>
        /// Instantiates an object that holds the monitoring information.
        /// </summary>
        /// <param name="timestamp">Timestamp of the event.</param>
        /// <param name="functionCode">Function code received.</param>
        /// <param name="messageFrame">Raw message frame.</param>
        public CommunicationMonitoringEvent(string interfaceDescription, DateTime timestamp, byte functionCode, byte[] messageFrame, byte[] protocolDataUnit)
        {
            m_interfaceDescription = interfaceDescription;
            m_timestamp = timestamp;
            m_functionCode = functionCode;
            m_messageFrame = messageFrame;
            m_protocolDataUnit = protocolDataUnit;
        }

        /// <summary>
        /// Uses MemorySpace and Address, so it throws for unmapped function codes or short PDUs;
        /// Timestamp uses the round-trip "o" format.
        /// </summary>
        public override string ToString() =>
            $"Interface: {$"{InterfaceDescription}"}, Timestamp: {$"{Timestamp:o}"}, Memory Space: {$"{MemorySpace}"}, Function code: {$"{FunctionCode}"}, Address: {$"{Address}"}";
    }
}
