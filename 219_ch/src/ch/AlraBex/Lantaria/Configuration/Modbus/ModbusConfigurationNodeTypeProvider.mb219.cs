using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Configuration.Modbus
{
    public static partial class ModbusConfigurationNodeTypeProvider
    {
        public static readonly ConfigurationNodeType TcpModbusServer = new(
            "TcpModbusServer",
            new[] { ModbusDevice }
        );

        public static readonly ConfigurationNodeType SerialModbusServer = new(
            "SerialModbusServer",
            new[] { ModbusDevice }
        );
    }
}
