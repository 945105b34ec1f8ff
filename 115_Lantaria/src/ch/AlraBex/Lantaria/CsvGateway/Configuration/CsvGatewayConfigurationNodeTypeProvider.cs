/*
 * Declares the configuration node types for the CSV gateway, each identified by a fixed GUID
 * string and linked to its parent types. The data entity types form a chain: scalar and vector
 * entities list the CSV static entity as a parent, which in turn lists the CSV data entity. The
 * static constructor registers one resource manager under two names. Register has an empty body;
 * calling it accesses the class and so makes the runtime run the static constructor first.
 */
using System.Resources;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Resources;
using CsvGatewayResources = ch.AlraBex.Lantaria.Localization.Packages.CsvGateway.CsvGateway;

namespace ch.AlraBex.Lantaria.CsvGateway.Configuration
{
    /// <summary>
    /// Defines the various node types.
    /// </summary>
    public static class CsvGatewayConfigurationNodeTypeProvider
    {
        /// <summary>
        /// The only type here given a localized display name. Its parent is the generic gateway
        /// type.
        /// </summary>
        public static readonly ConfigurationNodeType CsvGateway =
            new ConfigurationNodeType("{57994F35-09E7-4ee2-AD67-FObF7B68D083}", localizedName: CsvGatewayResources.CsvGateway_Name, parents: new[] { ConfigurationNodeTypeProvider.Gateway });

        /// <summary>
        /// Listed with two parents, both processing block and point.
        /// </summary>
        public static readonly ConfigurationNodeType CsvGatewayProcessingBlock = new ConfigurationNodeType("{15E9B6BC-4861-45e1-9237-773E2600B7F4}",
            new[] { ConfigurationNodeTypeProvider.ProcessingBlock, ConfigurationNodeTypeProvider.Point });

        public static readonly ConfigurationNodeType CsvGatewayDataEntity = new ConfigurationNodeType("{EB4AF819-155E-4735-8378-D0E2FA053DC4}",
                                                 parents: new[] { ConfigurationNodeTypeProvider.DataEntity });

        /// <summary>
        /// Placed in both the generic static entity hierarchy and the CSV data entity hierarchy, so
        /// the scalar and vector types below inherit both.
        /// </summary>
        public static readonly ConfigurationNodeType CsvGatewayStaticDataEntity = new ConfigurationNodeType("{A335E185-F217-44F6-9500-6C6AC6377FC3}",
                                                        parents: new[] { ConfigurationNodeTypeProvider.StaticDataEntity, CsvGatewayDataEntity });

        public static readonly ConfigurationNodeType CsvGatewayScalarDataEntity = new ConfigurationNodeType("{A156FB8D-9C55-4F5A-9E0E-A72E29FEDB3D}",
                                                         parents: new[] { ConfigurationNodeTypeProvider.ScalarDataEntity, CsvGatewayStaticDataEntity });

        public static readonly ConfigurationNodeType CsvGatewayVectorDataEntity = new ConfigurationNodeType("{A1BF2C35-C42C-4FDF-AE58-EB5C5A405CE0}",
                                                         parents: new[] { ConfigurationNodeTypeProvider.VectorDataEntity, CsvGatewayStaticDataEntity });

        /// <summary>
        /// A single ResourceManager built from this type backs both registered names.
        /// </summary>
        static CsvGatewayConfigurationNodeTypeProvider()
        {
            var resourceManager = new ResourceManager(typeof(CsvGatewayConfigurationNodeTypeProvider));
            LantariaResourceHelper.RegisterResourceProvider("ch.AlraBex.Lantaria.Configuration.Settings.Gateways.CsvGateway.Configuration.CsvGateway", resourceManager);
            LantariaResourceHelper.RegisterResourceProvider("ch.AlraBex.Lantaria.Configuration.Settings.Gateways.CsvGateway.Configuration.CsvGatewayConfigurationNodeTypeProvider", resourceManager);
        }

        /// <summary>
        /// Ensures the node types are initialized.
        /// </summary>
        internal static void Register()
        {
        }
    }
}
