/*
 * Holds fixed Guid identifiers for Modbus configuration validation results and makes sure the
 * matching localized message resources are registered with the shared resource helper.
 * Registration happens once, in the static constructor, which runs on the first use of any static
 * member. That first use can be reading one of the Guid fields or calling the empty Register
 * method.
 */
using ch.AlraBex.Lantaria.Resources;
using System;

namespace ch.AlraBex.Lantaria.Configuration
{

    internal static class ModbusValidationResultMessageProvider
    {
        /// <summary>
        /// Each readonly field is one validation result's identifier, set once during type
        /// initialization and not reassignable afterwards.
        /// </summary>
        public static readonly Guid NumberOfEntitiesNotZero = new Guid("7e05e427-0ff5-4ccf-a400-61b9693f419c");
        public static readonly Guid ProcessingNameNotUnique = new Guid("5dc3e658-c563-444f-a738-870c51b30daf");
        /// <summary>
        /// Guid parsing ignores letter case, so this upper-case text produces an ordinary Guid that
        /// compares like the others.
        /// </summary>
        public static readonly Guid UpdateRateOutOfRange = new Guid("2BB1B2A9-0DB9-4A91-9068-149314E2F344");
        public static readonly Guid ModbusDeviceNameNotUnique = new Guid("6c0e30bb-f0d6-40bc-8b3c-653b34a06715");
        public static readonly Guid ReadWriteTimeoutRateOutOfRange = new Guid("3186efdc-5ba0-4170-bf25-dba6eedba12b");
        public static readonly Guid NumberOfProcessingBlocksNotZero = new Guid("b8245894-31e0-41e3-8889-4062eabbb3b6");
        public static readonly Guid NumberOfProcessingBlockToHigh = new Guid("c525c068-e54e-488c-8ccc-20d43443e71c");
        public static readonly Guid NumberOfDataEntitiesToHigh = new Guid("52031313-94a7-4269-bfbb-3d2646adc087");
        public static readonly Guid PortNameEmpty = new Guid("248972d6-4b18-41ff-b6db-a8ebff49d0e4");
        public static readonly Guid HostNameEmpty = new Guid("455fae47-3349-4b49-8fde-bb41fd5402a5");
        public static readonly Guid PortOutOfRange = new Guid("bf2eaa33-f750-4e30-a2ac-e4b1d0e735ab");
        public static readonly Guid PortNameUnique = new Guid("d619bbbd-a237-4fe8-a1e2-ac52ee36d86b");
        public static readonly Guid ModbusEntityNameNotUnique = new Guid("4a9286a4-8374-4e75-824b-90a1425571f7");
        public static readonly Guid CoilsCountOutOfRange = new Guid("1bb334c9-4e86-4da6-ba08-58924e398958");
        public static readonly Guid DiscretesCountOutOfRange = new Guid("be9a11da-c739-4f58-b32a-906c5a98c9c1");
        public static readonly Guid HoldingRegsCountOutOfRange = new Guid("192a3e05-efd9-4695-8d62-869c9ac0f8d8");
        public static readonly Guid InputRegsCountOutOfRange = new Guid("62fd1ac4-a2d4-4f3d-839b-9b08e276cfb1");
        public static readonly Guid InvalidMeasurementRangeScalingRange = new Guid("d16f4bbc-f34b-47a5-afdf-e07f89e543cc");
        public static readonly Guid ValueMultiplierNonZero = new Guid("ff765a14-1cac-4ac5-9234-86ec4dbf4c5d");
        public static readonly Guid InvalidFullDisplayRange = new Guid("b5e1c1eb-b6aa-4e70-ba80-f37b4a47566d");
        public static readonly Guid TooManyClientTagsComparingToLicense = new Guid("393ed1ec-9c95-4472-9fa9-0f9eb58cec73");
        /// <summary>
        /// Because the class declares a static constructor, the runtime runs it exactly once, just
        /// before the first access to any static field or method.
        /// </summary>
        static ModbusValidationResultMessageProvider()
        {
            // ResourceManager(Type) looks for resources named after the type's full name in its
            // assembly, and that manager is registered under the given key string.
            LantariaResourceHelper.RegisterResourceProvider("Lantaria.Modbus.Client.ModbusValidationResultMessages", new System.Resources.ResourceManager(typeof(ModbusValidationResultMessageProvider)));
        }

        /// <summary>
        /// The empty body is intentional: calling this only forces the static constructor, so the
        /// resources are registered before any message lookup.
        /// </summary>
        public static void Register()
        {
        }
    }
}
