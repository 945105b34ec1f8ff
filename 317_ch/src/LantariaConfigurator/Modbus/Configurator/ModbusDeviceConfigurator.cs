/*
 * Gives the Modbus device configurators a shared generic graph node base and adds no members of
 * its own.
 */
namespace LantariaConfigurator.Modbus.Configurator;



using ch.AlraBex.Lantaria.Client.Configurator;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Modbus;

internal class ModbusDeviceConfigurator<T>(T configurationObject) : ModbusDeviceGraphNode<T>(configurationObject)
      where T : ModbusDevice
{
}
