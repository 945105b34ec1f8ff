/*
 * Supplies one shared identifier for the Modbus server driver component, built from resource
 * strings when the class is first used.
 */
using System;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.Driver.Modbus.Properties;

namespace ch.AlraBex.Lantaria.Server.Driver.Modbus;

internal static class ComponentInformation
{
    public static readonly ComponentIdentifier ComponentId = new ComponentIdentifier(new Guid(Properties.Resources.ModbusServerDriverComponentId), ComponentIdentifierProvider.Driver, Properties.Resources.Component_Name, true);
}
