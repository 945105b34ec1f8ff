/*
 * Turns OPC server states, Modbus server states and Windows service start modes into display text
 * from the project's localized resources. Each extension method switches on the enum value and
 * returns the matching resource string. Any value without a listed case, such as an integer cast
 * to the enum that is not a defined member, throws NotSupportedException rather than returning
 * fallback text.
 */
using System;
using System.ServiceProcess;
using ch.AlraBex.Lantaria.HostService.Services.ModbusServerManagement;
using ch.AlraBex.Lantaria.HostService.Services.OpcServerManagement;
using LanguageResources = ch.AlraBex.Lantaria.HostService.Definition.Properties.Resources;

namespace ch.AlraBex.Lantaria.HostService.Definition;

public static class EnumExtension
{
    public static string ToLocalizedString(this OpcServerState opcServerState)
    {
        return opcServerState switch
        {
            OpcServerState.Unknown => LanguageResources.OpcServerState_Unknown,
            OpcServerState.Unpublished => LanguageResources.OpcServerState_Unpublished,
            OpcServerState.Published => LanguageResources.OpcServerState_Published,
            _ => throw new NotSupportedException()
        };
    }

    public static string ToLocalizedString(this ModbusServerState modbusServerState)
    {
        // A newly added ModbusServerState member needs its own case and resource entry here, or it
        // reaches the throwing arm.
        return modbusServerState switch
        {
            ModbusServerState.Unknown => LanguageResources.ModbusServerState_Unknown,
            ModbusServerState.NotFound => LanguageResources.ModbusServerState_NotFound,
            ModbusServerState.Stopped => LanguageResources.ModbusServerState_Stopped,
            ModbusServerState.Starting => LanguageResources.ModbusServerState_Starting,
            ModbusServerState.Stopping => LanguageResources.ModbusServerState_Stopping,
            ModbusServerState.Started => LanguageResources.ModbusServerState_Started,
            _ => throw new NotSupportedException()
        };
    }

    public static string ToLocalizedString(this ServiceStartMode serviceStartMode)
    {
        // ServiceStartMode.Boot and ServiceStartMode.System, which apply to device drivers, have
        // no case, so passing either one throws NotSupportedException.
        return serviceStartMode switch
        {
            ServiceStartMode.Automatic => LanguageResources.ServiceStartMode_Automatic,
            ServiceStartMode.Manual => LanguageResources.ServiceStartMode_Manual,
            ServiceStartMode.Disabled => LanguageResources.ServiceStartMode_Disabled,
            _ => throw new NotSupportedException()
        };
    }
}
