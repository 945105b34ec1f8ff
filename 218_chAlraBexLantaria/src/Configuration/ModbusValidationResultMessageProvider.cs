/*
 * Holds fixed Guid identifiers for Modbus configuration validation results and makes this type's
 * embedded resources available to the shared resource helper. Every Guid is parsed from a
 * StringTable entry during type initialization. The static constructor then registers a
 * ResourceManager for this type. Touching the class in any way, for instance through Register,
 * runs both steps once.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.Configuration
{
	internal static class ModbusValidationResultMessageProvider
	{
		/// <summary>
		/// Each field is parsed with new Guid(string), so an entry that is not valid Guid text
		/// throws FormatException, which surfaces as a TypeInitializationException on first use of
		/// the class.
		/// </summary>
		public static readonly Guid NumberOfEntitiesNotZero = new(StringTable.Get(30478));
		public static readonly Guid ProcessingNameNotUnique = new(StringTable.Get(30669));
		public static readonly Guid UpdateRateOutOfRange = new(StringTable.Get(30250));
		public static readonly Guid ModbusDeviceNameNotUnique = new(StringTable.Get(30231));
		public static readonly Guid ReadWriteTimeoutRateOutOfRange = new(StringTable.Get(30332));
		public static readonly Guid ThePrimaryAndFallbackConnectionsHostNameOrAddressMustBeDifferent = new(StringTable.Get(30297));
		public static readonly Guid NumberOfProcessingBlocksNotZero = new(StringTable.Get(30342));
		public static readonly Guid NumberOfProcessingBlockToHigh = new(StringTable.Get(30435));
		public static readonly Guid NumberOfDataEntitiesToHigh = new(StringTable.Get(30408));
		public static readonly Guid PortNameEmpty = new(StringTable.Get(30005));
		public static readonly Guid HostNameEmpty = new(StringTable.Get(29970));
		public static readonly Guid PortOutOfRange = new(StringTable.Get(30079));
		public static readonly Guid PortNameUnique = new(StringTable.Get(30116));
		public static readonly Guid ModbusEntityNameNotUnique = new(StringTable.Get(30081));
		public static readonly Guid CoilsCountOutOfRange = new(StringTable.Get(30190));
		public static readonly Guid DiscretesCountOutOfRange = new(StringTable.Get(30155));
		public static readonly Guid HoldingRegsCountOutOfRange = new(StringTable.Get(29744));
		public static readonly Guid InputRegsCountOutOfRange = new(StringTable.Get(29725));
		public static readonly Guid InvalidMeasurementRangeScalingRange = new(StringTable.Get(29818));
		public static readonly Guid ValueMultiplierNonZero = new(StringTable.Get(29863));
		public static readonly Guid InvalidFullDisplayRange = new(StringTable.Get(29836));
		public static readonly Guid TooManyClientTagsComparingToLicense = new(StringTable.Get(29929));

		/// <summary>
		/// Runs after all field initializers, so the Guids already exist when the provider is
		/// registered under the name taken from the string table.
		/// </summary>
		static ModbusValidationResultMessageProvider() =>
			LantariaResourceHelper.RegisterResourceProvider(StringTable.Get(29910), new global::System.Resources.ResourceManager(typeof(ModbusValidationResultMessageProvider)));

		/// <summary>
		/// The empty body still has an effect: the class has an explicit static constructor, so
		/// calling this method ensures the fields and the registration exist before it returns.
		/// </summary>
		public static void Register()
		{
		}
	}
}
