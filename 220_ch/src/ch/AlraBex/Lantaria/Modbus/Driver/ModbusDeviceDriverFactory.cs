/*
 * Chooses the concrete driver for a configured Modbus device from its runtime type and its mode. A
 * static table maps each supported device type to a builder, and Create validates its arguments,
 * looks up the device's exact type and calls that builder. Network devices in Slave mode get
 * NetworkModbusDriver and otherwise the RTU-over-TCP driver. Serial devices in Slave mode get
 * SerialModbusDriver and otherwise ModbusSerialSlaveAccess.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;

namespace ch.AlraBex.Lantaria.Modbus.Driver {

    public static class ModbusDeviceDriverFactory
    {
        /// <summary>
        /// The table is keyed by exact runtime type, so a subclass of a registered device type has
        /// no entry and Create rejects it.
        /// </summary>
        private static readonly Dictionary<Type, Func<ModbusDevice, string, IAlarmEvaluatorFactoryService, DeviceDriver>> _factoryDictionary;

        static ModbusDeviceDriverFactory()
        {
            _factoryDictionary = new Dictionary<Type, Func<ModbusDevice, string, IAlarmEvaluatorFactoryService ,DeviceDriver>>();
            _factoryDictionary.Add(
                typeof(NetworkModbusDevice), 
                (x, y, z) =>
                {
                    var device = x as NetworkModbusDevice;
                    if (device != null)
                    {
                        if (device.Mode == ModbusDeviceMode.Slave)
                        {
                            return new NetworkModbusDriver(device, y, z);
                        }

                        return new ModbusRtuOverTcpDeviceDriver(device, y, z);
                    }

                    // Create never reaches this, because it picks the builder from the device's
                    // own type and so the cast above succeeds.
                    throw new NotSupportedException("NetworkModbusDevice instance expected.");
                });
            _factoryDictionary.Add(
                typeof(SerialModbusDevice),
                (x, y, z) =>
                {
                    var device = x as SerialModbusDevice;
                    if (device != null)
                    {
                        if (device.Mode == ModbusDeviceMode.Slave)
                        {
                            return new SerialModbusDriver(device, y, z);
                        }

                        return new ModbusSerialSlaveAccess(device, y, z);
                    }

                    throw new NotSupportedException("SerialModbusDevice instance expected.");
                });
        }
        
        public static DeviceDriver Create(
            ModbusDevice modbusDevice, 
            string serverInstanceName,
            IAlarmEvaluatorFactoryService alarmEvaluatorFactoryService)
        {
            if (modbusDevice == null)
            {
                throw new ArgumentNullException("modbusDevice");
            }

            if (serverInstanceName == null)
            {
                throw new ArgumentNullException("serverInstanceName");
            }

	        if (alarmEvaluatorFactoryService == null)
	        {
		        throw new ArgumentNullException( nameof(alarmEvaluatorFactoryService) );
	        }

	        // The lookup uses GetType() rather than assignability. An unregistered type ends in
	        // the ArgumentException below.
	        if (_factoryDictionary.ContainsKey(modbusDevice.GetType()))
            {
                return _factoryDictionary[modbusDevice.GetType()](modbusDevice, serverInstanceName, alarmEvaluatorFactoryService);
            }

            throw new ArgumentException("The device type is not supported by the Modbus driver.", nameof(modbusDevice));
        }
    }
}
