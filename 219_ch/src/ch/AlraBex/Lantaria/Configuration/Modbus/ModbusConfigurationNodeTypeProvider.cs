/*
 * Declares the Modbus configuration node types as static fields and registers this class's
 * localized resources the first time the class is used. Each type is created with a name and an
 * array of existing node types. TcpModbusServer and SerialModbusServer take ModbusServer, and
 * ModbusProcessingBlock takes two types.
 */
namespace ch.AlraBex.Lantaria.Configuration.Modbus
{
    using System.Resources;
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Resources;

    public static class ModbusConfigurationNodeTypeProvider
    {
        /// <summary>
        /// Static field initializers run in textual order, so ModbusServer must stay above
        /// TcpModbusServer and SerialModbusServer, or they would receive null in their arrays.
        /// </summary>
        public static readonly ConfigurationNodeType ModbusServer = new ConfigurationNodeType(nameof(ModbusServer), new[] { ConfigurationNodeTypeProvider.HardwareDevice });

        public static readonly ConfigurationNodeType TcpModbusServer = new ConfigurationNodeType(nameof(TcpModbusServer), new[] { ModbusServer });

        public static readonly ConfigurationNodeType SerialModbusServer = new ConfigurationNodeType(nameof(SerialModbusServer), new[] { ModbusServer });

        public static readonly ConfigurationNodeType ModbusProcessingBlock = new ConfigurationNodeType(nameof(ModbusProcessingBlock), new[] { ConfigurationNodeTypeProvider.ProcessingBlock, ConfigurationNodeTypeProvider.Point });

        public static readonly ConfigurationNodeType ModbusDataEntity = new ConfigurationNodeType(nameof(ModbusDataEntity), new[] { ConfigurationNodeTypeProvider.ScalarDataEntity });

        static ModbusConfigurationNodeTypeProvider()
        {
            // Registers a ResourceManager for this type under the key
            // "ModbusConfigurationNodeTypeProvider" with the shared resource helper.
            LantariaResourceHelper.RegisterResourceProvider(typeof(ModbusConfigurationNodeTypeProvider).Name, new ResourceManager(typeof(ModbusConfigurationNodeTypeProvider)));
        }

        /// <summary>
        /// The body is empty, but calling any static member runs the static constructor first, so a
        /// call here triggers the resource registration at a chosen point.
        /// </summary>
        internal static void Register()
        {
        }
    }
}
