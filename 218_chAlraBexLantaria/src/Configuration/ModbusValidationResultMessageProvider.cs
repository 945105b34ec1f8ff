using System;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.Configuration
{
	/// <summary>
	/// Stable identifiers for the Modbus validation messages; each Guid is the key under which a
	/// result is reported, so changing one breaks matching against results already created with it.
	/// </summary>
	internal static class ModbusValidationResultMessageProvider
	{
		public static readonly Guid NumberOfEntitiesNotZero = new(VUWEMCNNNZ.KPUPSEPRXE(30478));
		public static readonly Guid ProcessingNameNotUnique = new(VUWEMCNNNZ.KPUPSEPRXE(30669));
		public static readonly Guid UpdateRateOutOfRange = new(VUWEMCNNNZ.KPUPSEPRXE(30250));
		public static readonly Guid ModbusDeviceNameNotUnique = new(VUWEMCNNNZ.KPUPSEPRXE(30231));
		public static readonly Guid ReadWriteTimeoutRateOutOfRange = new(VUWEMCNNNZ.KPUPSEPRXE(30332));
		public static readonly Guid ThePrimaryAndFallbackConnectionsHostNameOrAddressMustBeDifferent = new(VUWEMCNNNZ.KPUPSEPRXE(30297));
		public static readonly Guid NumberOfProcessingBlocksNotZero = new(VUWEMCNNNZ.KPUPSEPRXE(30342));
		public static readonly Guid NumberOfProcessingBlockToHigh = new(VUWEMCNNNZ.KPUPSEPRXE(30435));
		public static readonly Guid NumberOfDataEntitiesToHigh = new(VUWEMCNNNZ.KPUPSEPRXE(30408));
		public static readonly Guid PortNameEmpty = new(VUWEMCNNNZ.KPUPSEPRXE(30005));
		public static readonly Guid HostNameEmpty = new(VUWEMCNNNZ.KPUPSEPRXE(29970));
		public static readonly Guid PortOutOfRange = new(VUWEMCNNNZ.KPUPSEPRXE(30079));
		public static readonly Guid PortNameUnique = new(VUWEMCNNNZ.KPUPSEPRXE(30116));
		public static readonly Guid ModbusEntityNameNotUnique = new(VUWEMCNNNZ.KPUPSEPRXE(30081));
		public static readonly Guid CoilsCountOutOfRange = new(VUWEMCNNNZ.KPUPSEPRXE(30190));
		public static readonly Guid DiscretesCountOutOfRange = new(VUWEMCNNNZ.KPUPSEPRXE(30155));
		public static readonly Guid HoldingRegsCountOutOfRange = new(VUWEMCNNNZ.KPUPSEPRXE(29744));
		public static readonly Guid InputRegsCountOutOfRange = new(VUWEMCNNNZ.KPUPSEPRXE(29725));
		public static readonly Guid InvalidMeasurementRangeScalingRange = new(VUWEMCNNNZ.KPUPSEPRXE(29818));
		public static readonly Guid ValueMultiplierNonZero = new(VUWEMCNNNZ.KPUPSEPRXE(29863));
		public static readonly Guid InvalidFullDisplayRange = new(VUWEMCNNNZ.KPUPSEPRXE(29836));
		public static readonly Guid TooManyClientTagsComparingToLicense = new(VUWEMCNNNZ.KPUPSEPRXE(29929));

		/// <summary>
		/// Registers the message texts once, before any identifier is first used.
		/// </summary>
		static ModbusValidationResultMessageProvider() =>
			LantariaResourceHelper.RegisterResourceProvider(VUWEMCNNNZ.KPUPSEPRXE(29910), new global::System.Resources.ResourceManager(typeof(ModbusValidationResultMessageProvider)));

		/// <summary>
		/// Intentionally empty: calling it forces the static constructor to run, so the message
		/// resources are registered before validation results are shown.
		/// </summary>
		public static void Register()
		{
		}
	}
}
