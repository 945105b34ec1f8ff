using System;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;

namespace ch.AlraBex.Lantaria.Configuration.Modbus
{
    public partial class ModbusDataEntity
    {
        public ModbusFunction Function
        {
            get
            {
                switch (MemorySpace)
                {
                    case ModbusMemorySpace.CoilDiscretes:
                        return ModbusFunction.ReadCoils;
                    case ModbusMemorySpace.InputDiscretes:
                        return ModbusFunction.ReadDiscreteInputs;
                    case ModbusMemorySpace.HoldingRegisters:
                        return ModbusFunction.ReadHoldingRegisters;
                    case ModbusMemorySpace.InputRegisters:
                        return ModbusFunction.ReadInputRegisters;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(MemorySpace), MemorySpace, null);
                }
            }
        }
    }
}
