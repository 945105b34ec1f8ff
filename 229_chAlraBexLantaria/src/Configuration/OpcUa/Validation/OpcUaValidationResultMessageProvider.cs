namespace ch.AlraBex.Lantaria.Configuration.OpcUa.Validation
{
    using System;
    using System.Resources;
    using ch.AlraBex.Lantaria.Resources;

    /// <summary>
    /// Defines constants for all available validation result messages.
    /// </summary>
    internal static class OpcUaValidationResultMessageProvider
    {
        /// <summary>
        /// Name of a device is not unique.
        /// </summary>
        public const string DEVICE_NAME_NOT_UNIQUE = "E16342C7-773A-46C2-B14D-61D7881B66A6";

        /// <summary>
        /// Name of a OPC processing block is not unique.
        /// </summary>
        public const string PROCESSING_BLOCK_NAME_NOT_UNIQUE = "EDC1A8B2-AB13-4EAA-92AF-11E3CA5ACE6E";

        /// <summary>
        /// Name of a OPC state group is not unique.
        /// </summary>
        public const string STATE_GROUP_NAME_NOT_UNIQUE = "3868B358-262A-4DE5-9EC2-37F08B52F803";

        /// <summary>
        /// The total number of OPC processing blocks and state groups is not zero.
        /// </summary>
        public const string TOTAL_NUMBER_OF_PROCESSING_BLOCKS_AND_STATES_GROUPS_NOT_ZERO =
            "346EEC25-B430-4570-961B-4ADF1806A7C6";

        /// <summary>
        /// The number of data entities is not equal to zero.
        /// </summary>
        public const string NUMBER_OF_DATA_ENTITIES_NOT_ZERO = "3DF2FAF0-2471-45DB-99D2-6A3A5115CC65";

        /// <summary>
        /// The number of state entities is not equal to zero.
        /// </summary>
        public const string NUMBER_OF_STATE_ENTITIES_NOT_ZERO = "D8E2F702-464E-4AAF-BA6F-245EAA36E2E1";

        /// <summary>
        /// Name of a OPC data entity is not unique... i.e. same processing block.
        /// </summary>
        public const string OPC_DATA_ENTITY_NAME_NOT_UNIQUE = "A659AFA4-5024-4315-8596-FFEA656FAF7E";

        /// <summary>
        /// Name of a OPC state entity is not unique... i.e. same state group.
        /// </summary>
        public const string OPC_STATE_ENTITY_NAME_NOT_UNIQUE = "331EBB59-B6F5-482C-8DE7-6402A5D01F0D";

        /// <summary>
        /// The unit is null.
        /// </summary>
        public const string UNIT_NOT_NULL = "EAC25021-C4A2-4CBB-A0E3-7AACC8BF1DFB";

        /// <summary>
        /// The physical quantity is null.
        /// </summary>
        public const string PHYSICAL_QUANTITY_NOT_NULL = "B2016FE1-F51F-400A-960E-94F04B10864E";

        /// <summary>
        /// The scale factor is different from zero.
        /// </summary>
        public const string SCALE_FACTOR_DIFFERENT_FROM_ZERO = "73C0A6B0-5370-406A-9231-E9E17739E0D3";

        /// <summary>
        /// The publishing interval is out of range.
        /// </summary>
        public const string PUBLISHING_INTERVAL_OUT_OF_RANGE = "1F9537F4-4DA1-4AC7-961B-ED51E33F09A0";

        /// <summary>
        /// There can only an activated OpcUa server ber settings.
        /// </summary>
        public static readonly Guid OnlyOneActiveOpcUaServer = new Guid("153EA748-D5F9-4E66-B4A5-AD21AA344A34");

        /// <summary>
        /// The number of active client tags and client states is greater than the number of tags and states in the 
        /// licence.
        /// </summary>
        public const string TOO_MANY_CLIENT_TAGS_AND_STATES_COMPARING_TO_LICENSE =
            "D032327F-A6FF-409F-9468-0A70103B8329";

        /// <summary>
        /// Initializes static members of the <see cref="OpcUaValidationResultMessageProvider"/> class.
        /// </summary>
        static OpcUaValidationResultMessageProvider()
        {
            // Runs once, the first time the class is touched, which adds the validation message
            // resources under this package's category before any message is looked up.
            LantariaResourceHelper.RegisterResourceProvider(OpcUaConfigurationPackageInstaller.RESOURCE_CATEGORY, new ResourceManager(typeof(OpcUaValidationResultMessageProvider)));
        }

        /// <summary>
        /// Dummy method to be able to call the static constructor from the outside.
        /// </summary>
        public static void Register()
        {
        }
    }
}
