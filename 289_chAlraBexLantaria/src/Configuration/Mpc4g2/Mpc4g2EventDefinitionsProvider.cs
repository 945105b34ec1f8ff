/*
 * Declares the system-generated event definitions for Mpc4g2 devices as static readonly fields,
 * and registers a resource manager for them when the class is first initialized. Each definition
 * pairs a fixed GUID string with a DataDomain and a LantariaEventLevel. All but the last three
 * belong to the Item domain, and all but ProtectionTestFailed are at Information level. C# runs
 * these field initializers in textual order before the static constructor body, so every
 * definition exists before the resource provider is registered. Register has an empty body;
 * calling it is what guarantees that the static constructor has run.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events.Definition;
using ch.AlraBex.Lantaria.Resources;
using System.Resources;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	/// <summary>
	/// Static class, so it is never instantiated; the field references are set once by the type
	/// initializer and cannot be reassigned afterwards, and every reader in the app domain shares
	/// the same definition objects.
	/// </summary>
	public static class Mpc4g2EventDefinitionsProvider
	{
		/// <summary>
		/// The Item-domain definitions start here. Every field from this one down to CmNewConfig
		/// passes DataDomain.Item, and apart from ProtectionTestFailed's level the GUID string is
		/// the only constructor argument that differs between them.
		/// </summary>
		public static readonly LantariaSystemGeneratedEventDefinition SeverityChanged = new LantariaSystemGeneratedEventDefinition("6aebadfb-6e0e-4215-a8ab-bc101c0ba392",
																														DataDomain.Item,
																														LantariaEventLevel.Information);

		/// <summary>
		/// FirstOutAlarm and FirstOutDanger are built from identical domain and level arguments, so
		/// nothing but their GUID strings tells the two definitions apart.
		/// </summary>
		public static readonly LantariaSystemGeneratedEventDefinition FirstOutAlarm = new LantariaSystemGeneratedEventDefinition("2ede7d43-6c38-4e23-8755-b3744e331dbc",
																														DataDomain.Item,
																														LantariaEventLevel.Information);

		public static readonly LantariaSystemGeneratedEventDefinition FirstOutDanger = new LantariaSystemGeneratedEventDefinition("144b77b6-4502-435f-a991-6e159df37c91",
																														DataDomain.Item,
																														LantariaEventLevel.Information);

		public static readonly LantariaSystemGeneratedEventDefinition SensorOk = new LantariaSystemGeneratedEventDefinition("ac60143c-66ed-47cf-93e7-bc1799503293",
																														DataDomain.Item,
																														LantariaEventLevel.Information);

		/// <summary>
		/// BistFailure and PostFailure are created at Information level like the other item events,
		/// not at Error, so code that selects events by level alone will not set them apart from
		/// ordinary status events.
		/// </summary>
		public static readonly LantariaSystemGeneratedEventDefinition BistFailure = new LantariaSystemGeneratedEventDefinition("00a6a369-ecc1-4d9c-8220-a7aec24060de",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition PostFailure = new LantariaSystemGeneratedEventDefinition("977b9d48-b3f2-47cb-ba9d-db9a47b4d753",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition AcInputOutOfScale = new LantariaSystemGeneratedEventDefinition("dea367e4-d150-4eff-a6b5-f3db5422547c",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition DcInputOutOfScale = new LantariaSystemGeneratedEventDefinition("f0acf2d2-0f57-4e9d-b598-96914991d814",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition TachoExcessiveSpeed = new LantariaSystemGeneratedEventDefinition("d32cb205-6c12-4e1a-8c4b-4561c7711fe6",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		/// <summary>
		/// Of the three ProtectionTest definitions, ProtectionTestStart and ProtectionTestPassed
		/// stay at Information level while ProtectionTestFailed is raised as Error.
		/// </summary>
		public static readonly LantariaSystemGeneratedEventDefinition ProtectionTestStart = new LantariaSystemGeneratedEventDefinition("bc325651-707c-4a2d-be9f-c6b1b80ef2c8",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition ProtectionTestPassed = new LantariaSystemGeneratedEventDefinition("a8a38913-4216-4094-803b-dca4994f90d9",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		/// <summary>
		/// This is the only definition in the class created with LantariaEventLevel.Error; every
		/// other field passes Information.
		/// </summary>
		public static readonly LantariaSystemGeneratedEventDefinition ProtectionTestFailed = new LantariaSystemGeneratedEventDefinition("b8cd99db-09ac-4a99-92d9-01f2421d1afc",
																														DataDomain.Item,
																														LantariaEventLevel.Error);
		public static readonly LantariaSystemGeneratedEventDefinition ApplicationStarted = new LantariaSystemGeneratedEventDefinition("dbffb201-ed7d-40a3-8f6c-f274a003b3f4",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition IocReadyStatus = new LantariaSystemGeneratedEventDefinition("3e39ef8f-5561-4bca-a9e3-34fe3857ba2a",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition OperatingModeChange = new LantariaSystemGeneratedEventDefinition("c32719e1-8709-4329-871a-b5fe6991e379",
																														DataDomain.Item,
																														LantariaEventLevel.Information);

		/// <summary>
		/// SensorPowerSupply through SensorBypass continue the Item group with the same Information
		/// level; each is a separate definition distinguished only by its GUID string.
		/// </summary>
		public static readonly LantariaSystemGeneratedEventDefinition SensorPowerSupply = new LantariaSystemGeneratedEventDefinition("4c327c5a-6aea-4069-b9f2-3380639994ab",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition CommonFaultRelay = new LantariaSystemGeneratedEventDefinition("a12f283c-6c39-4c38-b113-321f982907ff",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition ConfigurationChanged = new LantariaSystemGeneratedEventDefinition("b5622845-4e2e-4183-83e7-e707fc62351d",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition FirmwareChanged = new LantariaSystemGeneratedEventDefinition("a8a01d5a-c551-4821-92b4-10fd0dc22499",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition ForcedReset = new LantariaSystemGeneratedEventDefinition("efc4305b-d5f6-4969-9fac-b96da858c241",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition AlarmBypass = new LantariaSystemGeneratedEventDefinition("ecc1018a-b044-4d32-bd05-bc34011b1134",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition FwException = new LantariaSystemGeneratedEventDefinition("ff8ec91f-a5c2-4d22-97f8-00427458eb68",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition MaximumConnections = new LantariaSystemGeneratedEventDefinition("a2f51a14-30f6-4840-a221-2578231e73da",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition NewPairing = new LantariaSystemGeneratedEventDefinition("efd3154a-bf00-4c51-ab4c-c32e59f9e1ab",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition UnPairing = new LantariaSystemGeneratedEventDefinition("ecfac193-6032-42c3-8d26-a171f02886d5",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition SensorBypass = new LantariaSystemGeneratedEventDefinition("2130f41a-2a18-45a1-b353-d87bb152c386",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition ConfigSigned = new LantariaSystemGeneratedEventDefinition("4a46ea64-16b4-4eb5-a224-df59e78ab4fc",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition GlobalSynch = new LantariaSystemGeneratedEventDefinition("b9043d37-970f-454a-a6e3-a33ac0ffd8e6",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		/// <summary>
		/// The HwDsi fields cover the suffixes Ar, Db and Tm. The SwDsi fields below cover the same
		/// three plus Sb, which has no HwDsi counterpart. DsiStatusChanged follows as its own
		/// definition.
		/// </summary>
		public static readonly LantariaSystemGeneratedEventDefinition HwDsiAr = new LantariaSystemGeneratedEventDefinition("25eddb75-fd85-43ba-8a21-b40cf1af0dd4",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition HwDsiDb = new LantariaSystemGeneratedEventDefinition("83fb0b1d-0a1b-4a91-841c-03d60180c29a",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition HwDsiTm = new LantariaSystemGeneratedEventDefinition("99a6a965-a370-4e48-b386-9df1e0fa5026",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition SwDsiAr = new LantariaSystemGeneratedEventDefinition("32f2a49b-dce3-4713-a7b4-7c1a811b004b",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition SwDsiDb = new LantariaSystemGeneratedEventDefinition("5fd29f1a-1fb2-4659-b14c-894c56e640da",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition SwDsiTm = new LantariaSystemGeneratedEventDefinition("b49638e6-9e7b-44a0-909e-618eda658740",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition SwDsiSb = new LantariaSystemGeneratedEventDefinition("f19be6e0-0e94-45ac-bbb2-121ac8010248",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition DsiStatusChanged = new LantariaSystemGeneratedEventDefinition("9ac31a01-f466-46e4-9f21-899aff6513b9",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		/// <summary>
		/// The Cm-prefixed fields close the Item group; like the fields before them they are
		/// Information level in the Item domain.
		/// </summary>
		public static readonly LantariaSystemGeneratedEventDefinition CmAlarm = new LantariaSystemGeneratedEventDefinition("4a79b035-b60c-42df-8f57-6946d43fbef4",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition CmOpModeStatus = new LantariaSystemGeneratedEventDefinition("61b93031-038f-4f08-9ad3-2078560a1d1e",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition CmNewFirmware = new LantariaSystemGeneratedEventDefinition("5cb8ee7e-f677-459a-8262-3a9bc11ee6d2",
																														DataDomain.Item,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition CmNewConfig = new LantariaSystemGeneratedEventDefinition("71f8c60c-8aef-4c10-9279-e6680e028ec9",
																														DataDomain.Item,
																														LantariaEventLevel.Information);

		/// <summary>
		/// From here on the definitions use DataDomain.Measurement instead of Item. The three
		/// fixed-limit alarms for amplitude, phase and frequency are the only Measurement-domain
		/// entries in the class.
		/// </summary>
		public static readonly LantariaSystemGeneratedEventDefinition AmplitudeFixedLimitAlarm = new LantariaSystemGeneratedEventDefinition("7edef508-fec1-4bc6-92fd-5577b986ce27",
																														DataDomain.Measurement,
																														LantariaEventLevel.Information);

		public static readonly LantariaSystemGeneratedEventDefinition PhaseFixedLimitAlarm = new LantariaSystemGeneratedEventDefinition("208c46b0-ca1f-42d1-af72-f19c1e1045d1",
																														DataDomain.Measurement,
																														LantariaEventLevel.Information);
		public static readonly LantariaSystemGeneratedEventDefinition FrequencyFixedLimitAlarm = new LantariaSystemGeneratedEventDefinition("af9b4d33-5939-4f4c-95a9-fbc01209862f",
																														DataDomain.Measurement,
																														LantariaEventLevel.Information);

        /// <summary>
        /// An explicit static constructor makes the runtime run the type initializer right before
        /// the first access to any static member of this class, rather than at an earlier point of
        /// its own choosing. By then all of the field initializers above have already run, in
        /// order.
        /// </summary>
        static Mpc4g2EventDefinitionsProvider()
		{
			// Registers, under this class's full type name, a ResourceManager that reads the
			// resources embedded in this assembly for this type. A static constructor executes at
			// most once, so registration happens once. If this call throws, the type becomes
			// unusable, and every later access to any field or to Register throws
			// TypeInitializationException.
			LantariaResourceHelper.RegisterResourceProvider(typeof(Mpc4g2EventDefinitionsProvider).FullName, new ResourceManager(typeof(Mpc4g2EventDefinitionsProvider)));
		}

		/// <summary>
		/// The body is empty because the call itself does the work. Invoking a static method first
		/// runs the static constructor, so calling Register ensures the definitions exist and the
		/// resource provider is registered. Later calls do nothing further.
		/// </summary>
		internal static void Register()
		{}
	}
}
