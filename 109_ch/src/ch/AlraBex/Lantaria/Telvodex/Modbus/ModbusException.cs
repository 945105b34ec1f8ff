/*
 * Exception carrying the device's status code alongside the message text returned with it.
 */
using System;

namespace ch.AlraBex.Lantaria.Telvodex.Modbus;
/// <summary>
/// Signals a modbus exception.
/// </summary>
[Serializable]
public class ModbusException:ApplicationException
{
    public ModbusStatus Status{get;
    private set;}
    public ModbusException(ModbusStatus status,string message):base(message)
    {
        Status=status;

    }
}
