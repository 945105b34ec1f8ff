using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events.Definition;
using ch.AlraBex.Lantaria.Resources;
using System.Resources;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	/// <summary>
	/// Holds the system-generated events for this module type. Each definition pairs a name string
	/// with a data domain and a severity level.
	/// </summary>
	public static class Mpc4g2EventDefinitionsProvider
	{
		/// <summary>
		/// The name string matches the field name here and in every definition below. Renaming a
		/// field does not change its string, so the two must be kept matching by hand.
		/// </summary>
		public static readonly LantariaSystemGeneratedEventDefinition SeverityChanged = new LantariaSystemGeneratedEventDefinition("SeverityChanged",
																														DataDomain.Item,
																														LantariaEventLevel.Information);

		public static readonly LantariaSystemGeneratedEventDefinition FirstOutAlarm = new LantariaSystemGeneratedEventDefinition("FirstOutAlarm",
																														DataDomain.Item,
																														LantariaEventLevel.Information);

		public static readonly LantariaSystemGeneratedEventDefinition FirstOutDanger = new LantariaSystemGeneratedEventDefinition("FirstOutDanger",
																														DataDomain.Item,
																														LantariaEventLevel.Information);

		public static readonly LantariaSystemGeneratedEventDefinition SensorOk = new LantariaSystemGeneratedEventDefinition("SensorOk",
																														DataDomain.Item,
																														LantariaEventLevel.Information);

		public static readonly LantariaSystemGeneratedEventDefinition BistFailure = new LantariaSystemGeneratedEventDefinition("BistFailure",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition PostFailure = new LantariaSystemGeneratedEventDefinition("PostFailure",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition AcInputOutOfScale = new LantariaSystemGeneratedEventDefinition("AcInputOutOfScale",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition DcInputOutOfScale = new LantariaSystemGeneratedEventDefinition("DcInputOutOfScale",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition TachoExcessiveSpeed = new LantariaSystemGeneratedEventDefinition("TachoExcessiveSpeed",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition ProtectionTestStart = new LantariaSystemGeneratedEventDefinition("ProtectionTestStart",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition ProtectionTestPassed = new LantariaSystemGeneratedEventDefinition("ProtectionTestPassed",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		/// <summary>
		/// This is the only item-level event raised at Error level. All other item events in this
		/// class are Information.
		/// </summary>
		public static readonly LantariaSystemGeneratedEventDefinition ProtectionTestFailed = new LantariaSystemGeneratedEventDefinition("ProtectionTestFailed",
																														DataDomain.Item,
																														LantariaEventLevel.Error);
		public static readonly LantariaSystemGeneratedEventDefinition ApplicationStarted = new LantariaSystemGeneratedEventDefinition("ApplicationStarted",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition IocReadyStatus = new LantariaSystemGeneratedEventDefinition("IocReadyStatus",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		/// <summary>
		/// Like every definition from here down to CmNewConfig, this one is item-scoped at
		/// Information level.
		/// </summary>
		public static readonly LantariaSystemGeneratedEventDefinition OperatingModeChange = new LantariaSystemGeneratedEventDefinition("OperatingModeChange",
																														DataDomain.Item,
																														LantariaEventLevel.Information);

		public static readonly LantariaSystemGeneratedEventDefinition SensorPowerSupply = new LantariaSystemGeneratedEventDefinition("SensorPowerSupply",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition CommonFaultRelay = new LantariaSystemGeneratedEventDefinition("CommonFaultRelay",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition ConfigurationChanged = new LantariaSystemGeneratedEventDefinition("ConfigurationChanged",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition FirmwareChanged = new LantariaSystemGeneratedEventDefinition("FirmwareChanged",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition ForcedReset = new LantariaSystemGeneratedEventDefinition("ForcedReset",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition AlarmBypass = new LantariaSystemGeneratedEventDefinition("AlarmBypass",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition FwException = new LantariaSystemGeneratedEventDefinition("FwException",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition MaximumConnections = new LantariaSystemGeneratedEventDefinition("MaximumConnections",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition NewPairing = new LantariaSystemGeneratedEventDefinition("NewPairing",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition UnPairing = new LantariaSystemGeneratedEventDefinition("UnPairing",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition SensorBypass = new LantariaSystemGeneratedEventDefinition("SensorBypass",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition ConfigSigned = new LantariaSystemGeneratedEventDefinition("ConfigSigned",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition GlobalSynch = new LantariaSystemGeneratedEventDefinition("GlobalSynch",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition HwDsiAr = new LantariaSystemGeneratedEventDefinition("HwDsiAr",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition HwDsiDb = new LantariaSystemGeneratedEventDefinition("HwDsiDb",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition HwDsiTm = new LantariaSystemGeneratedEventDefinition("HwDsiTm",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition SwDsiAr = new LantariaSystemGeneratedEventDefinition("SwDsiAr",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition SwDsiDb = new LantariaSystemGeneratedEventDefinition("SwDsiDb",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition SwDsiTm = new LantariaSystemGeneratedEventDefinition("SwDsiTm",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition SwDsiSb = new LantariaSystemGeneratedEventDefinition("SwDsiSb",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition DsiStatusChanged = new LantariaSystemGeneratedEventDefinition("DsiStatusChanged",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition CmAlarm = new LantariaSystemGeneratedEventDefinition("CmAlarm",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition CmOpModeStatus = new LantariaSystemGeneratedEventDefinition("CmOpModeStatus",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition CmNewFirmware = new LantariaSystemGeneratedEventDefinition("CmNewFirmware",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition CmNewConfig = new LantariaSystemGeneratedEventDefinition("CmNewConfig",
																														DataDomain.Item,
																														LantariaEventLevel.Information);

		/// <summary>
		/// The three fixed-limit alarms are the only definitions scoped to a measurement rather
		/// than an item. They are also the only ones at Normal level.
		/// </summary>
		public static readonly LantariaSystemGeneratedEventDefinition AmplitudeFixedLimitAlarm = new LantariaSystemGeneratedEventDefinition("AmplitudeFixedLimitAlarm",
																														DataDomain.Measurement,
																														LantariaEventLevel.Normal);

		public static readonly LantariaSystemGeneratedEventDefinition PhaseFixedLimitAlarm = new LantariaSystemGeneratedEventDefinition("PhaseFixedLimitAlarm",
																														DataDomain.Measurement,
																														LantariaEventLevel.Normal);
		public static readonly LantariaSystemGeneratedEventDefinition FrequencyFixedLimitAlarm = new LantariaSystemGeneratedEventDefinition("FrequencyFixedLimitAlarm",
																														DataDomain.Measurement,
																														LantariaEventLevel.Normal);

        /// <summary>
        /// Static field initializers run before this body, so all definitions exist before the
        /// resource provider is registered. Because this class has an explicit static constructor,
        /// the runtime runs it on first access to any static member, not at some earlier point of
        /// its own choosing.
        /// </summary>
        static Mpc4g2EventDefinitionsProvider()
		{
			// The key is the type's full name, so moving this class to another namespace or
			// renaming it changes the key that the resources are registered under.
			LantariaResourceHelper.RegisterResourceProvider(typeof(Mpc4g2EventDefinitionsProvider).FullName, new ResourceManager(typeof(Mpc4g2EventDefinitionsProvider)));
		}

		/// <summary>
		/// The empty body is enough. Calling it forces the static constructor to run, which
		/// registers the resource provider and builds every definition before any of them is looked
		/// up by name.
		/// </summary>
		internal static void Register()
		{}
	}
}
