using System;
using System.Resources;
using ch.AlraBex.Lantaria.Resources;
using ch.AlraBex.Lantaria.Configuration.Validation;

namespace ch.AlraBex.Lantaria.CsvGateway.Configuration
{
    /// <summary>
    /// Resources used to project a <see cref="ValidationResult"/> to a user friendly message.
    /// </summary>
    static class CsvGatewayValidationResultMessageProvider
    {
        public static readonly Guid ProcessingBlockHasNoDataEntities = new Guid("84ed2942-c787-4a01-9dce-6fb2c6e112eb");
        public static readonly Guid ProcessingBlockContainsDuplicateDataEntity = new Guid("17869bf2-6094-4c9d-9a82-3271d92058c2");

        public static readonly Guid GatewayHasNoProcessingBlocks = new Guid("7b13f649-7d48-4f2a-8ab6-472de3d4912a");
        public static readonly Guid GatewayContainsDuplicateProcessingBlocks = new Guid("7ea6a29f-5715-46aa-9151-a2e36f23314c");
        public static readonly Guid GatewayContainsDuplicateColumnNames = new Guid("8e2079a8-ab7c-422a-8235-0c6c5029ef93");

        public static readonly Guid AmplitudeColumnNameCannotBeEmpty = new Guid("d9dff65c-2acf-4aa5-a8ad-9cb9731cc5d2");
        public static readonly Guid PhaseColumnNameCannotBeEmpty = new Guid("559fe2ba-670e-437e-94df-387d3754c98d");
        public static readonly Guid SpeedColumnNameIsEmpty = new Guid("a9fe476b-2213-43a3-aa14-5fa4fa01d5ac");
        public static readonly Guid QualityColumnNameIsEmpty = new Guid("c74c1424-0f86-4729-b4f8-f8cb873e4279");
        public static readonly Guid GatewayCantContainsDataEntitiesColumnNamesEqualToTimeStamp = new Guid("3ece2d41-f56a-4253-8bf8-b8ed40aa1e19");

        static CsvGatewayValidationResultMessageProvider()
        {
            ResourceManager resourceManager = new ResourceManager(typeof(CsvGatewayValidationResultMessageProvider));
            LantariaResourceHelper.RegisterResourceProvider("28ca9f75-ad21-4f15-8f6d-9f6ab7bcaeaf", resourceManager);
        }

        /// <summary>
        /// Allows external code to initialize the diagnostics system.
        /// </summary>
        public static void Register()
        {
            // intentionally left blank:
            // Calling this method runs the static constructor of this class and therefore
            // registers the resource provider at a deterministic point in time.
        }
    }
}
