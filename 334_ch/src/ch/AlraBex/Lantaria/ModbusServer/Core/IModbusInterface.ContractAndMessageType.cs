using System;

using Modbus.Device;

namespace ch.AlraBex.Lantaria.ModbusServer.Core
{

    #region Enumerations

    /// <summary>
    /// Contains contants that are type of message
    /// </summary>
    public enum MessageType
    {
        /// <summary>
        /// A Error type event
        /// </summary>
        Error,
        /// <summary>
        /// A Fatal type event
        /// </summary>
        Fatal,
        /// <summary>
        /// A Warning type event
        /// </summary>
        Warning,
        /// <summary>
        /// A inform type event
        /// </summary>
        Information,
        /// <summary>
        /// A Debug type event
        /// </summary>
        Debug
    }

    #endregion enumerations

    #region Interfaces

    /// <summary>
    /// Every respectively supported communication interface has to implement 
    /// this interface to be able to communicate with the modbus slave.
    /// </summary>
    public interface IModbusInterface : IDisposable
    {
        #region Events

        /// <summary>
        /// The Event to notify that an client event was received
        /// </summary>
        event ConnectionMonitoringHandler DataRequestReceived;

        /// <summary>
        /// The event to notify a connection request was received from an IP address
        /// </summary>
        event InterfaceRequestReceiverHandler ConnectionRequestReceived;

        /// <summary>
        /// The event to notify that a disconnect was received from an IP address
        /// </summary>
        event InterfaceRequestReceiverHandler DisconnectionReceived;

        #endregion events

        #region Properties

        /// <summary>
        /// A descriptional text for the communication interface
        /// The value range is: CommunicationInterfaceMedia enumeration
        /// </summary>
        string Description
        {
            // The value is expected to come from the CommunicationInterfaceMedia enumeration.
            get;
        }

        /// <summary>
        /// The interface used to access the modbus filled data
        /// </summary>
        ModbusDataStorage DataStorage
        {
            // DataStorage holds the Modbus data the interface serves. It can be set, so
            // implementations should not assume it stays the same after Start.
            get;
            set;
        }

        /// <summary>
        /// Returns the current communication monitoring enabled status flag.
        /// If enabled the modbus slave is nominating requests to the modbus server.
        /// </summary>
        bool CommunicationMonitoringEnabled
        {
            // When enabled, the slave reports requests to the server through DataRequestReceived.
            get;
            set;
        }

        #endregion Properties

        #region interface methods

        /// <summary>
        /// Starts communication stack for the respectively connected medium
        /// </summary>
        void Start();

        /// <summary>
        /// Stops communication stack for the respectively connected medium
        /// </summary>
        void Stop();

        #endregion methods
    }

    #endregion interfaces
}
