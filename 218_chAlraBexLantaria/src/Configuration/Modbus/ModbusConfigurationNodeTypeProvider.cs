/*
 * Declares the Modbus configuration node types as static, read-only singletons, each built from a
 * name and an array of other node types it relates to, some also with a localized display name.
 * These arrays tie the Modbus types to shared types from ConfigurationNodeTypeProvider and to each
 * other. The static constructor registers this assembly's Modbus resources. Calling the empty
 * Register method first runs every field initializer and then that constructor, so callers can
 * force all of this to happen at a chosen point.
 */
using System;
using System.Resources;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.Configuration.Modbus
{
    public static partial class ModbusConfigurationNodeTypeProvider
    {
        /// <summary>
        /// Static field initializers run in textual order, so a type must be declared above any
        /// field whose array names it; otherwise that array would hold null.
        /// </summary>
        public static readonly ConfigurationNodeType ModbusDevice = new(
            "ModbusDevice",
            new[] { ConfigurationNodeTypeProvider.HardwareDevice }
        );

        /// <summary>
        /// The display name comes from a localized resource string, unlike ModbusDevice, which is
        /// given only a name and related types.
        /// </summary>
        public static readonly ConfigurationNodeType NetworkModbusDevice = new(
            "NetworkModbusDevice",
            default(int?),
            Localization.Packages.Modbus.Modbus.NetworkModbusDevice_Name,
            new[] { ModbusDevice }
        );

        public static readonly ConfigurationNodeType SerialModbusDevice = new(
            "SerialModbusDevice",
            default(int?),
            Localization.Packages.Modbus.Modbus.SerialModbusDevice_Name,
            new[] { ModbusDevice }
        );

        /// <summary>
        /// A Modbus processing block relates to two shared types at once, ProcessingBlock and
        /// Point.
        /// </summary>
        public static readonly ConfigurationNodeType ModbusProcessingBlock = new(
            "ModbusProcessingBlock",
            new[] { ConfigurationNodeTypeProvider.ProcessingBlock, ConfigurationNodeTypeProvider.Point }
        );

        public static readonly ConfigurationNodeType ModbusStatesGroup = new(
            "ModbusStatesGroup",
            Localization.Packages.Modbus.Modbus.StateGroups,
            new[] { ConfigurationNodeTypeProvider.StatesGroup }
        );

        public static readonly ConfigurationNodeType ModbusDataEntity = new(
            "ModbusDataEntity",
            new[] { ConfigurationNodeTypeProvider.ScalarDataEntity }
        );

        public static readonly ConfigurationNodeType ModbusStateEntity = new(
            "ModbusStateEntity",
            new[] { ConfigurationNodeTypeProvider.StateEntity }
        );

        public static readonly ConfigurationNodeType ModbusBooleanStateEntity = new(
            "ModbusBooleanStateEntity",
            new[] { ModbusStateEntity }
        );

        public static readonly ConfigurationNodeType ModbusServer = new(
            "ModbusServer",
            default(int?),
            Localization.Packages.Modbus.Modbus.ModbusServer_Name,
            new[] { ConfigurationNodeTypeProvider.DataServer }
        );
        
        /// <summary>
        /// An empty array gives this type no related types; the network and serial interface types
        /// below build on it.
        /// </summary>
        public static readonly ConfigurationNodeType ModbusInterface = new(
            "ModbusInterface",
            Array.Empty<ConfigurationNodeType>()
        );
        
        public static readonly ConfigurationNodeType NetworkModbusInterface = new(
            "NetworkModbusInterface",
            new[] { ModbusInterface }
        );
        
        public static readonly ConfigurationNodeType NetworkModbusConnectionInfo = new(
            "NetworkModbusConnectionInfo",
            new[] { NetworkModbusInterface }
        );
        
        public static readonly ConfigurationNodeType SerialModbusInterface = new(
            "SerialModbusInterface",
            new[] { ModbusInterface }
        );
        
        public static readonly ConfigurationNodeType ModbusConnection = new(
            "ModbusConnection",
            Array.Empty<ConfigurationNodeType>()
        );
        
        public static readonly ConfigurationNodeType NetworkModbusConnection = new(
            "NetworkModbusConnection",
            new[] { ModbusInterface }
        );
        
        public static readonly ConfigurationNodeType SerialModbusConnection = new(
            "SerialModbusConnection",
            new[] { ModbusInterface }
        );

        /// <summary>
        /// Because this explicit static constructor exists, the type is initialized on first access
        /// to any static member, and the field initializers above complete before this body runs.
        /// </summary>
        static ModbusConfigurationNodeTypeProvider()
        {
            // ResourceManager(Type) looks up resources by the type's full name in its assembly,
            // registered here under the key "Modbus".
            LantariaResourceHelper.RegisterResourceProvider(
                "Modbus",
                new ResourceManager(typeof(ModbusConfigurationNodeTypeProvider))
            );
        }

        /// <summary>
        /// The empty body is enough to trigger the static initialization described above.
        /// </summary>
        internal static void Register() { }
    }
}
