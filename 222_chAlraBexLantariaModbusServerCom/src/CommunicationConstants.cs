/*
 * Holds the Modbus server version, fixed at 3.0, as one shared read-only value.
 */
using System;

namespace ch.AlraBex.Lantaria.ModbusServer.Communication.Common;

public static class CommunicationConstants
{
    public static readonly Version CurrentModbusServerVersion = new Version(3, 0);
}
