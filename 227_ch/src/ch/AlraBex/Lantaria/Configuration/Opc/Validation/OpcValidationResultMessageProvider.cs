/*
 * Holds the string identifiers of the OPC validation result messages and makes their texts
 * available by registering this class's resource manager with LantariaResourceHelper under the
 * OpcCommon assembly short name. Registration runs once, in the static constructor, and callers
 * reach it through Register.
 */
using ch.AlraBex.Lantaria.Resources;
using System.Resources;

namespace ch.AlraBex.Lantaria.Configuration.Opc.Validation
{
    internal class OpcValidationResultMessageProvider
    {
        #region Constantes

        //General
        public const string OPC_DEVICE_NAME_NOT_UNIQUE                      = "5726621B-725A-4CEF-9B44-CC41E4C9C18A";
        /// <summary>
        /// Each value is a Guid string used as a message key; two constants sharing a value would
        /// point to the same message.
        /// </summary>
        public const string HOST_NAME_OR_ADDRESS_TOO_LONG                   = "3A56E8BE-475D-44CA-8FE2-351BBAE3D48E";
        public const string USER_NAME_TOO_LONG                              = "3B537C8A-5D07-48D4-AD1C-5CECE1F64C4D";
        public const string USER_PASSWORD_TOO_LONG                          = "D17D6A39-BC6C-4DC8-87FC-99C724F36C67";
        public const string USER_DOMAIN_TOO_LONG                            = "B4A2AD56-25A0-4CDA-9B0E-2A26CD803820";
        public const string OPC_SERVER_NAME_TOO_LONG                        = "10F96270-2349-4EB8-9D13-232F640F34FB";
        public const string OPC_SERVER_USER_NAME_TOO_LONG                   = "BEA8C5EE-4D2C-450E-B4E2-489B742E74E2";
        public const string OPC_SERVER_USER_PASSWORD_TOO_LONG               = "EAF4829F-476A-4AD5-97B6-A841E7AF8F0C";
        public const string OPC_SERVER_USER_DOMAIN_TOO_LONG                 = "13735F74-C091-41BD-B0C8-7FED1FD1AF57";
        public const string NUMBER_OF_PROCESSING_BLOCKS_NOT_ZERO            = "9E6CC13D-8C2E-43E1-ABF6-010B68B6FCEC";
        public const string UDPATE_RATE_OUT_OF_RANGE                        = "A0C59DD8-AA23-404D-BE93-DEE8A7C95B9D";
        public const string KEEP_ALIVE_TIME_OUT_OF_RANGE                    = "FFDFB693-C4B2-43BC-B269-D376304DA29D";

        //ProcessingBlock
        public const string NUMBER_OF_ENTITIES_NOT_ZERO                     = "81C1C305-E8DA-439D-AFC7-7275C3274B5C";
        public const string PROCESSING_BLOCK_NAME_NOT_UNIQUE                = "66E48ACC-B51F-4E5A-B109-F7D6A8FE39F1";

        //OpcDataEntity
        public const string OPC_DATA_ENTITY_NAME_NOT_UNIQUE                 = "492E49DB-D685-410F-9CC8-4DA4AD472516";
        public const string PHYSICAL_QUANTITY_NOT_NULL                      = "59B2ECB2-7FCA-4692-BFE4-BD7209990099";
        public const string UNIT_NOT_NULL                                   = "6EB7E244-DE1D-4F63-B3A7-E3B57EF389D4";
        public const string SCALE_FACTOR_DIFFERENT_FROM_ZERO                = "DBAB8F21-FF27-4F2E-B3C1-531751CEA9D3";

        //Opc Tag
        public const string INVALID_OPC_TAG_NAME                            = "E87FCBDD-F5F6-4072-882A-7EDAA8463A84";
        public const string TOO_MANY_CLIENT_TAGS_COMPARING_TO_LICENSE = "D9F38958-0AF4-46c0-B3C1-4DAD34150698";
        #endregion

        #region [Construction]

        /// <summary>
        /// Runs once, before the first call to a static method such as Register.
        /// </summary>
        static OpcValidationResultMessageProvider()
        {
            // A ResourceManager built from a type looks up resources whose base name is that
            // type's full name, in that type's assembly.
            LantariaResourceHelper.RegisterResourceProvider(Assembly.OpcCommonAssemblyShortName, new ResourceManager(typeof(OpcValidationResultMessageProvider)));
        }

        #endregion

        #region [Methods]

        /// <summary>
        /// Reading the constants does not run the static constructor, because const values are
        /// inlined where they are used; calling this empty method is what forces the registration.
        /// </summary>
        public static void Register()
        {
            // not touch
            // just register
        }

        #endregion
    }
}
