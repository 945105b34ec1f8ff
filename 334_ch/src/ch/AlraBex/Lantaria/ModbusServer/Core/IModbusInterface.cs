// file IModbusInterface.cs:1.23
using System;

using ch.AlraBex.Lantaria.Communication;

namespace ch.AlraBex.Lantaria.ModbusServer.Core
{
    #region DelegateDeclarations

    /// <summary>
    /// Declaration of the handler to inform that an explicit monitoring request was received
    /// </summary>
    /// <param name="modbusInterface">The interface object, that recognized a request</param>
    /// <param name="args">The event argument which provides the command supplied in the request</param>
    public delegate void ConnectionMonitoringHandler(IModbusInterface modbusInterface, EventArgs<CommunicationMonitoringEvent> args);

    /// <summary>
    /// Declaration of the request receiver handler
    /// </summary>
    /// <param name="modbusInterface">The interface object, that recognized a request</param>
    /// <param name="args">The event argument which is containing the received IP address</param>
    public delegate void InterfaceRequestReceiverHandler(IModbusInterface modbusInterface, EventArgs<string> args);

    #endregion DelegateDeclarations
}
