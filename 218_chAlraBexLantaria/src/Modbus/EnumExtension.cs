/*
 * Maps a ModbusDeviceMode to its localized text from the resources; any value other than Master or
 * Slave, such as an undefined cast integer, throws NotSupportedException.
 */
using System;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria.Modbus
{
    public static class EnumExtension
    {
        public static string ToLocalizedString( this ModbusDeviceMode encoding )
        {
            switch ( encoding )
            {
                case ModbusDeviceMode.Master:
                    return ch.AlraBex.Lantaria.Properties.Resources.ModbusDeviceMode_Master;
                case ModbusDeviceMode.Slave:
                    return ch.AlraBex.Lantaria.Properties.Resources.ModbusDeviceMode_Slave;
            }
            throw new NotSupportedException();
        }
    }
}
