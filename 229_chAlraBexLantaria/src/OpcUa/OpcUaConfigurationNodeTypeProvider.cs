/*
 * Defines the OPC UA configuration node types as static readonly fields, all built once in the
 * static constructor. Each type gets a fixed identifier string and is tied to generic node types
 * from ConfigurationNodeTypeProvider. Several are built on top of one another: data entity to
 * static to scalar, and state entity to boolean to the high-high and low-low alarm types. The
 * constructor also registers this type's resource manager, and Register exists only so callers can
 * force that constructor to run.
 */
using System.Resources;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.OpcUa
{
    using Localization = ch.AlraBex.Lantaria.Localization.Packages.OpcUa.OpcUa;
    public static class OpcUaConfigurationNodeTypeProvider
    {
        public static readonly ConfigurationNodeType OpcUaDevice;

        public static readonly ConfigurationNodeType OpcUaProcessingBlock;

        public static readonly ConfigurationNodeType OpcUaDataEntity;

        public static readonly ConfigurationNodeType OpcUaStaticDataEntity;

        public static readonly ConfigurationNodeType OpcUaScalarDataEntity;

        public static readonly ConfigurationNodeType OpcUaStatesGroup;


        public static readonly ConfigurationNodeType OpcUaStateEntity;

        public static readonly ConfigurationNodeType OpcUaBooleanStateEntity;

        public static readonly ConfigurationNodeType OpcUaAlarmHighHighBooleanStateEntity;

        public static readonly ConfigurationNodeType OpcUaAlarmLowLowBooleanStateEntity;

        public static readonly ConfigurationNodeType OpcUaServer;

        /// <summary>
        /// Assignment order matters because later fields pass earlier ones as arguments. A static
        /// readonly field read before its assignment is still null, so placing
        /// OpcUaScalarDataEntity above OpcUaStaticDataEntity would hand it null instead of its
        /// base.
        /// </summary>
        static OpcUaConfigurationNodeTypeProvider()
        {
            OpcUaDevice = new ConfigurationNodeType(
                "{8813AC28-1DBA-4143-B231-5487E8BC685D}", null,
                Localization.OpcUaDevice_Name,
                ConfigurationNodeTypeProvider.HardwareDevice);
            // Unlike the other types, this one is tied to two generic types, ProcessingBlock and
            // Point.
            OpcUaProcessingBlock = new ConfigurationNodeType(
                "{8E432F8F-2A9B-4057-AEE8-4109614F9673}", null,
                Localization.OpcUaNodeGroup, ConfigurationNodeTypeProvider.ProcessingBlock,
                ConfigurationNodeTypeProvider.Point);
            OpcUaDataEntity = new ConfigurationNodeType(
                "{DFB85735-4F77-44FD-8C8F-19BB2DA4C6B3}", null,
                Localization.OpcUaNode, ConfigurationNodeTypeProvider.DataEntity);
            OpcUaStaticDataEntity = new ConfigurationNodeType(
                "{4DC6F8BE-6833-4509-A630-29ECB8C63363}", OpcUaDataEntity,
                ConfigurationNodeTypeProvider.StaticDataEntity);
            OpcUaScalarDataEntity = new ConfigurationNodeType(
                "{819927cc-6369-4fde-83ff-6881ae60db2d}", OpcUaStaticDataEntity,
                ConfigurationNodeTypeProvider.ScalarDataEntity);
            OpcUaStatesGroup = new ConfigurationNodeType(
                "{D4C8C22B-F7EF-4865-BAC8-148950ED450C}",
                Localization.OpcUaStatesGroup,
                ConfigurationNodeTypeProvider.StatesGroup);
            OpcUaStateEntity = new ConfigurationNodeType(
                "{63ccc0ff-5e96-4fb7-a870-6facd4ea9325}",
                ConfigurationNodeTypeProvider.StateEntity);
            // Built on OpcUaStateEntity and then used as the base for both alarm types below, so
            // it must stay between them.
            OpcUaBooleanStateEntity = new ConfigurationNodeType(
                "{cd759eb0-aa09-47c0-8fc9-aa3074535a06}",
                Localization.OpcUaBooleanStateEntity,
                OpcUaStateEntity, ConfigurationNodeTypeProvider.BooleanStateEntity);
            OpcUaAlarmHighHighBooleanStateEntity = new ConfigurationNodeType(
                "{b1db6edb-2d7e-4da2-ac45-e673889f1f8e}",
                OpcUaBooleanStateEntity);
            OpcUaAlarmLowLowBooleanStateEntity = new ConfigurationNodeType(
                "{c7ef5c69-bd72-40b3-839b-97f286f0477a}",
                OpcUaBooleanStateEntity);
            OpcUaServer = new ConfigurationNodeType(
                "{fb7eded4-6262-4ed3-82f1-48c0fb5ed3bb}", null,
                Localization.OpcUaServer_Name,
                ConfigurationNodeTypeProvider.DataServer);
            // The key is this module's version id formatted with "B", meaning hex digits with
            // hyphens inside braces. The ResourceManager looks up resources named after this
            // type's full name in its assembly.
            LantariaResourceHelper.RegisterResourceProvider(
                typeof(OpcUaConfigurationNodeTypeProvider).Module.ModuleVersionId.ToString("B"),
                new ResourceManager(typeof(OpcUaConfigurationNodeTypeProvider)));
        }

        internal static void Register()
        {
        }
    }
}
