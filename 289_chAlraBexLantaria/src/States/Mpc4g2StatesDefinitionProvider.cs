using System;
using System.Collections.Generic;
using System.Resources;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using Logger = ch.AlraBex.Lantaria.Logger;
using LoggerProvider = ch.AlraBex.Lantaria.LoggerProvider;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.States;

/// <summary>
/// Static provider class for the B21Modular VM600ii enumerations (states) that are part of the LANTARIA description language
/// </summary>
public static class Mpc4g2StatesDefinitionProvider
{

	#region Fields

	/// <summary>
	/// Named by the full type name so that log entries from this provider can be told apart from
	/// those of other providers.
	/// </summary>
	private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(Mpc4g2StatesDefinitionProvider).FullName);

	#endregion //Fields

	#region Constructors

	/// <summary>
	/// Runs once per process, on the first access to any static member of this class. Calling
	/// Initialize is enough to trigger it. Only after that do the nested state sets below exist and
	/// their localized texts get registered.
	/// </summary>
	static Mpc4g2StatesDefinitionProvider()
	{
	    // A nested struct's static fields are not initialized when the outer class is. Each
	    // InitializeStruct call is empty, but calling it forces that struct's field initializers
	    // to run now instead of on first use. These calls sit outside the try block, so an
	    // exception in any struct's initializers leaves this constructor and makes the whole
	    // provider type unusable for the rest of the process.
	    OperatingMode.InitializeStruct();
	    ErrorClass.InitializeStruct();
	    // The three application diagnostic sets below build their definitions from
	    // DiagnosticBitType.AllStates. Touching that field would initialize this struct anyway,
	    // but calling it first keeps the order explicit.
	    DiagnosticBitType.InitializeStruct();
	    // IvpAppDiag, SvpaAppDiag and SvpbAppDiag have no values of their own. Each one shares the
	    // DiagnosticBitType list and uses DiagnosticBit0 as its default.
	    IvpAppDiag.InitializeStruct();
	    SvpaAppDiag.InitializeStruct();
	    SvpbAppDiag.InitializeStruct();
	    XnpNbrConnections.InitializeStruct();
	    XnpMaxConnections.InitializeStruct();
	    EthernetLinkStatus.InitializeStruct();
	    // DsiStatus defines two definitions, TripMultiply and DangerBypass, over one shared value
	    // list. Both are created by this single call.
	    DsiStatus.InitializeStruct();
	    SensorPowerSupplyStatus.InitializeStruct();
	    SensorOkStatus.InitializeStruct();
	    SensorOkRegionStatus.InitializeStruct();
	    // ButtonStatus likewise creates both the UnlockButton and the ProtectionTestButton
	    // definitions.
	    ButtonStatus.InitializeStruct();
	    VmeSlotId.InitializeStruct();
	    LicensingStatus.InitializeStruct();
	    // Only the resource registration is guarded. If it fails, the state definitions above
	    // still exist but have no localized texts, and the failure is logged instead of breaking
	    // type initialization.
	    try
	    {
	        // Both registrations use this class's own resource set, looked up by the type's full
	        // name in its assembly. Each identifier string is the key under which the texts are
	        // found.
	        LantariaResourceHelper.RegisterResourceProvider(
	            "3BD29F57-B9D6-4e62-863A-240777B56644",
	            new ResourceManager(typeof(Mpc4g2StatesDefinitionProvider)));

	        // A second key is mapped to the same resource set. Texts asked for under either
	        // identifier therefore resolve from the same resources.
	        LantariaResourceHelper.RegisterResourceProvider(
	            "11DDAAF9-4418-42dd-BE9F-0296F37C08A5",
	            new ResourceManager(typeof(Mpc4g2StatesDefinitionProvider)));
	    }
	    catch (Exception ex)
	    {
	        // The exception is logged with no extra message and then dropped. Type initialization
	        // carries on, so callers never see this failure.
	        _logger.Error(ex, null);
	    }
	} 

	#endregion //Constructors

	#region Initializer
	/// <summary>
	/// This method can be used to initialize the class.
	/// This is needed because the static constructor will not automatically be called.
	/// </summary>
	public static void Initialize()
	{
	}
	#endregion //Initializer

	#region Nested classes
	/// <summary>
	/// Operating mode Definition
	/// </summary>
	public struct OperatingMode
	{
	    #region Static Fields
	    /// <summary>
	    /// Unknown OperatingMode value
	    /// </summary>
	    public static LantariaStateValue Unknown = new LantariaStateValue(new Guid("8684dc9f-8309-44eb-8941-cd368dbe2fef"));

	    /// <summary>
	    /// PowerUp OperatingMode value
	    /// </summary>
	    public static LantariaStateValue PowerUp = new LantariaStateValue(new Guid("79cad4fd-58b9-45ea-b5fb-4bc742c810a7"));

	    /// <summary>
	    /// SafeOperational OperatingMode value
	    /// </summary>
	    public static LantariaStateValue SafeOperational = new LantariaStateValue(new Guid("0e07f41f-0d6c-41ca-bd8b-aa7e89638aef"));

	    /// <summary>
	    /// FailSafe OperatingMode value
	    /// </summary>
	    public static LantariaStateValue FailSafe = new LantariaStateValue(new Guid("6d325c93-8adc-441f-90dd-d2d30128c527"));

	    /// <summary>
	    /// Maintenance OperatingMode value
	    /// </summary>
	    public static LantariaStateValue Maintenance = new LantariaStateValue(new Guid("4678ca47-9072-415b-971b-6b6da5025b02"));

	    /// <summary>
	    /// Recovery OperatingMode value
	    /// </summary>
	    public static LantariaStateValue Recovery = new LantariaStateValue(new Guid("babbbb7d-af25-43fb-aefe-371b300d4fba"));

	    /// <summary>
	    /// List of Definition States
	    /// </summary>
	    public static IEnumerable<LantariaStateValueBase> AllStates = new List<LantariaStateValueBase>
	                                                              {
	                                                                  Unknown,
	                                                                  PowerUp,
	                                                                  SafeOperational,
	                                                                  FailSafe,
	                                                                  Maintenance,
	                                                                  Recovery
	                                                              };

	    /// <summary>
	    /// OperatingMode Definition.
	    /// </summary>
	    public static readonly LantariaStateDefinition Definition = new LantariaStateDefinition(new Guid("9993ff16-b399-44dc-9f98-3a9750b0a638"),
                                                                                   DataDomain.Monitoring,
                                                                                   AllStates,
                                                                                   Unknown);
	    #endregion //Static Fields        

	    /// <summary>
	    /// Triggers the static initialization of the struct.
	    /// </summary>
	    public static void InitializeStruct()
	    {
	    }
	} 

	/// <summary>
	/// Error class enumeration (state)
	/// </summary>
	public struct ErrorClass
	{
	    #region Static Fields
	    /// <summary>
	    /// Unknown error
	    /// </summary>
	    public static LantariaStateValue Unknown = new LantariaStateValue(new Guid("45776a50-6259-448b-8128-ccda88db1fff"));

	    /// <summary>
	    /// Fatal error
	    /// </summary>
	    public static LantariaStateValue Fatal = new LantariaStateValue(new Guid("57575f11-c3b8-4a19-af27-64ebe460fdee"));

	    /// <summary>
	    /// Any kind of error, non-fatal
	    /// </summary>
	    public static LantariaStateValue Error = new LantariaStateValue(new Guid("c93de180-990b-497d-984b-b436e67d6ecd"));

	    /// <summary>
	    /// No error is pending
	    /// </summary>
	    public static LantariaStateValue NoError = new LantariaStateValue(new Guid("7ea00cd7-b3a6-43ac-b0a0-f404b6bc72integer"));

	    /// <summary>
	    /// List of Definition States for this parameter
	    /// </summary>
	    public static IEnumerable<LantariaStateValueBase> AllStates = new List<LantariaStateValueBase>
	                                                                 {
	                                                                     Unknown,
	                                                                     Fatal,
	                                                                     Error,
	                                                                     NoError
	                                                                 };

	    /// <summary>
	    /// ErrorClass state definition
	    /// </summary>
	    public static readonly LantariaStateDefinition Definition = new LantariaStateDefinition(new Guid("40f87c79-5ed2-4c4a-8cbd-a13d9cb3b394"),
                                                                               DataDomain.Monitoring,
                                                                               AllStates,
                                                                               NoError);
	    #endregion // Static Fields

	    /// <summary>
	    /// Triggers the static initialization of the struct.
	    /// </summary>
	    public static void InitializeStruct()
	    {
	    }
	} 


	/// <summary>
	/// List of diagnostic bits per instance to monitor increments, exports and config changes
	/// </summary>
	public struct DiagnosticBitType
	{
	    #region Static Fields

	    /// <summary>
	    /// DiagnosticBit0 state value, equivalent to the integer 0
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit0 = new LantariaStateValue(new Guid("4c0f0e64-7b48-47cc-a654-e5a321beb9e3"));

	    /// <summary>
	    /// DiagnosticBit1 state value, equivalent to the integer 1
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit1 = new LantariaStateValue(new Guid("28fa0a0e-5a24-418b-8096-81de980a2d4d"));

	    /// <summary>
	    /// DiagnosticBit2 state value, equivalent to the integer 2
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit2 = new LantariaStateValue(new Guid("8ff33c12-57f7-4465-918e-d49a951299b3"));

	    /// <summary>
	    /// DiagnosticBit3 state value, equivalent to the integer 3
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit3 = new LantariaStateValue(new Guid("a3f64888-02ae-4237-96bf-8cd289bfa581"));

	    /// <summary>
	    /// DiagnosticBit4 state value, equivalent to the integer 4
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit4 = new LantariaStateValue(new Guid("8f720a6d-60a5-4479-b321-185ef610c592"));

	    /// <summary>
	    /// DiagnosticBit5 state value, equivalent to the integer 5
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit5 = new LantariaStateValue(new Guid("af2e114a-dce2-4ffd-8216-1dd41dfbb49d"));

	    /// <summary>
	    /// DiagnosticBit6 state value, equivalent to the integer 6
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit6 = new LantariaStateValue(new Guid("463857b0-ac61-4cd9-a594-2ff987fc74b3"));

	    /// <summary>
	    /// DiagnosticBit7 state value, equivalent to the integer 7
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit7 = new LantariaStateValue(new Guid("25f032c3-6bdf-4fbd-92ee-a845124c1cea"));

	    /// <summary>
	    /// DiagnosticBit8 state value, equivalent to the integer 8
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit8 = new LantariaStateValue(new Guid("b1aa66ea-3c0c-4848-8965-9207b724eb89"));

	    /// <summary>
	    /// DiagnosticBit9 state value, equivalent to the integer 9
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit9 = new LantariaStateValue(new Guid("65a0dbec-8057-4fa2-9423-2f7542e38636"));

	    /// <summary>
	    /// DiagnosticBit10 state value, equivalent to the integer 10
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit10 = new LantariaStateValue(new Guid("0f8fc0c4-5e8e-4e38-ba5f-4d5825136021"));

	    /// <summary>
	    /// DiagnosticBit11 state value, equivalent to the integer 11
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit11 = new LantariaStateValue(new Guid("2c20728c-aa1a-498d-a42c-ece07990d4f5"));

	    /// <summary>
	    /// DiagnosticBit12 state value, equivalent to the integer 12
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit12 = new LantariaStateValue(new Guid("a90e248b-655b-428d-9e50-7de194595bdd"));

	    /// <summary>
	    /// DiagnosticBit13 state value, equivalent to the integer 13
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit13 = new LantariaStateValue(new Guid("d3f07c12-41fa-43d6-9c48-83344519e9d1"));

	    /// <summary>
	    /// DiagnosticBit14 state value, equivalent to the integer 14
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit14 = new LantariaStateValue(new Guid("7bb08146-4232-40bd-93fa-48bb43cf5359"));

	    /// <summary>
	    /// DiagnosticBit15 state value, equivalent to the integer 15
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit15 = new LantariaStateValue(new Guid("d3456191-d0d7-497b-8ffb-ced93bf5d2d8"));

	    /// <summary>
	    /// DiagnosticBit16 state value, equivalent to the integer 16
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit16 = new LantariaStateValue(new Guid("b2552585-4505-4ad1-bacd-d0cd5044f8b5"));

	    /// <summary>
	    /// DiagnosticBit17 state value, equivalent to the integer 17
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit17 = new LantariaStateValue(new Guid("a1b0c2a7-41b3-4ba5-94fb-02e2a1513ab8"));

	    /// <summary>
	    /// DiagnosticBit18 state value, equivalent to the integer 18
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit18 = new LantariaStateValue(new Guid("52268ca8-840b-4d61-a2f9-b50b85d20275"));

	    /// <summary>
	    /// DiagnosticBit19 state value, equivalent to the integer 19
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit19 = new LantariaStateValue(new Guid("ca23f6b4-20c2-459f-9a16-98eadc155be8"));

	    /// <summary>
	    /// DiagnosticBit20 state value, equivalent to the integer 20
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit20 = new LantariaStateValue(new Guid("6d279b97-4d28-4866-99c4-8d8c7356b6c1"));

	    /// <summary>
	    /// DiagnosticBit21 state value, equivalent to the integer 21
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit21 = new LantariaStateValue(new Guid("3e982aae-d0a3-46fc-a924-14df5d43fd06"));

	    /// <summary>
	    /// DiagnosticBit22 state value, equivalent to the integer 22
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit22 = new LantariaStateValue(new Guid("4b662ff2-e4fd-4370-8c29-3e910d02e4a8"));

	    /// <summary>
	    /// DiagnosticBit23 state value, equivalent to the integer 23
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit23 = new LantariaStateValue(new Guid("f64060a7-2117-4220-82cc-3e835acbb032"));

	    /// <summary>
	    /// DiagnosticBit24 state value, equivalent to the integer 24
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit24 = new LantariaStateValue(new Guid("dff67434-1995-4109-81d9-f8784a1b099c"));

	    /// <summary>
	    /// DiagnosticBit25 state value, equivalent to the integer 25
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit25 = new LantariaStateValue(new Guid("3e97ebe1-eb95-4bf2-bcc2-f5d2e39dad46"));

	    /// <summary>
	    /// DiagnosticBit26 state value, equivalent to the integer 26
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit26 = new LantariaStateValue(new Guid("c3e82cd3-9a9f-4818-ba5f-3aab8b4e2696"));

	    /// <summary>
	    /// DiagnosticBit27 state value, equivalent to the integer 27
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit27 = new LantariaStateValue(new Guid("01cd61e7-5c2b-48ce-ad68-ad1ce845ccf2"));

	    /// <summary>
	    /// DiagnosticBit28 state value, equivalent to the integer 28
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit28 = new LantariaStateValue(new Guid("8704f046-6fc7-4d9a-ad08-2e8cc8e37ffb"));

	    /// <summary>
	    /// DiagnosticBit29 state value, equivalent to the integer 29
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit29 = new LantariaStateValue(new Guid("b21dfe52-03f5-49e9-abb2-99f344a22625"));

	    /// <summary>
	    /// DiagnosticBit30 state value, equivalent to the integer 30
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit30 = new LantariaStateValue(new Guid("4155a5c6-ee41-41df-b3fd-20a10616bb44"));

	    /// <summary>
	    /// DiagnosticBit31 state value, equivalent to the integer 31
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit31 = new LantariaStateValue(new Guid("abd50268-9787-448c-9d4c-00a225928dbd"));

	    /// <summary>
	    /// DiagnosticBit32 state value, equivalent to the integer 32
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit32 = new LantariaStateValue(new Guid("bc6c04de-9c1c-4da8-99a1-38bf3da16222"));

	    /// <summary>
	    /// DiagnosticBit33 state value, equivalent to the integer 33
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit33 = new LantariaStateValue(new Guid("88dccfef-edd3-49f3-9318-a9264bc72d88"));

	    /// <summary>
	    /// DiagnosticBit34 state value, equivalent to the integer 34
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit34 = new LantariaStateValue(new Guid("2c53df11-0c44-4dce-8ec9-a050f61f7725"));

	    /// <summary>
	    /// DiagnosticBit35 state value, equivalent to the integer 35
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit35 = new LantariaStateValue(new Guid("020b135a-0074-4333-9830-80581b47b7ef"));

	    /// <summary>
	    /// DiagnosticBit36 state value, equivalent to the integer 36
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit36 = new LantariaStateValue(new Guid("2b18c7c4-7e41-487f-9c9f-296f6284cbe6"));

	    /// <summary>
	    /// DiagnosticBit37 state value, equivalent to the integer 37
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit37 = new LantariaStateValue(new Guid("016a451c-29d7-4873-8fb3-408dba579283"));

	    /// <summary>
	    /// DiagnosticBit38 state value, equivalent to the integer 38
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit38 = new LantariaStateValue(new Guid("809c0a56-db18-4496-81bc-53636d6f98f9"));

	    /// <summary>
	    /// DiagnosticBit39 state value, equivalent to the integer 39
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit39 = new LantariaStateValue(new Guid("4b1cbb34-97a4-4003-8acf-0d4d72788ffa"));

	    /// <summary>
	    /// DiagnosticBit40 state value, equivalent to the integer 40
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit40 = new LantariaStateValue(new Guid("e5d7241c-a687-4d92-ab50-0ec525ca7384"));

	    /// <summary>
	    /// DiagnosticBit41 state value, equivalent to the integer 41
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit41 = new LantariaStateValue(new Guid("42c4a40e-bbdd-4272-8922-732986354cc4"));

	    /// <summary>
	    /// DiagnosticBit42 state value, equivalent to the integer 42
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit42 = new LantariaStateValue(new Guid("32b0c4ce-658c-4e1f-974f-0edb35344a92"));

	    /// <summary>
	    /// DiagnosticBit43 state value, equivalent to the integer 43
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit43 = new LantariaStateValue(new Guid("c7f3d5ef-a039-4e1f-8bf3-9dff2b8ef8d6"));

	    /// <summary>
	    /// DiagnosticBit44 state value, equivalent to the integer 44
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit44 = new LantariaStateValue(new Guid("b6d495d0-dd96-4847-9c63-5cc76e22f7bf"));

	    /// <summary>
	    /// DiagnosticBit45 state value, equivalent to the integer 45
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit45 = new LantariaStateValue(new Guid("450d4120-3487-4e81-a781-332592aae016"));

	    /// <summary>
	    /// DiagnosticBit46 state value, equivalent to the integer 46
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit46 = new LantariaStateValue(new Guid("7ca14e5b-dda6-4e06-8249-3416b4008db8"));

	    /// <summary>
	    /// DiagnosticBit47 state value, equivalent to the integer 47
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit47 = new LantariaStateValue(new Guid("0b2215fc-3e29-4165-9061-4a019a9782a4"));

	    /// <summary>
	    /// DiagnosticBit48 state value, equivalent to the integer 48
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit48 = new LantariaStateValue(new Guid("8ab37de6-dd32-4754-8949-2954fa1ba56a"));

	    /// <summary>
	    /// DiagnosticBit49 state value, equivalent to the integer 49
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit49 = new LantariaStateValue(new Guid("d68912a2-f646-461b-bd5d-8f78d13d8797"));

	    /// <summary>
	    /// DiagnosticBit50 state value, equivalent to the integer 50
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit50 = new LantariaStateValue(new Guid("486c2a59-f04c-402c-a389-3914d1d7b720"));

	    /// <summary>
	    /// DiagnosticBit51 state value, equivalent to the integer 51
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit51 = new LantariaStateValue(new Guid("9d705727-c4ce-4831-9cd7-de4d558e598a"));

	    /// <summary>
	    /// DiagnosticBit52 state value, equivalent to the integer 52
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit52 = new LantariaStateValue(new Guid("820b6fab-dbda-4f86-9683-f6452f19870a"));

	    /// <summary>
	    /// DiagnosticBit53 state value, equivalent to the integer 53
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit53 = new LantariaStateValue(new Guid("f819098c-3e4c-4019-95a6-794dce72595a"));

	    /// <summary>
	    /// DiagnosticBit54 state value, equivalent to the integer 54
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit54 = new LantariaStateValue(new Guid("c63ce0ae-ba46-4f95-82fb-53e6d1d7f6ccinteger"));

	    /// <summary>
	    /// DiagnosticBit55 state value, equivalent to the integer 55
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit55 = new LantariaStateValue(new Guid("4d439871-e293-40b9-ab8e-a08d751f141d"));

	    /// <summary>
	    /// DiagnosticBit56 state value, equivalent to the integer 56
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit56 = new LantariaStateValue(new Guid("782c410f-5171-4c70-913e-788c118e3aac"));

	    /// <summary>
	    /// DiagnosticBit57 state value, equivalent to the integer 57
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit57 = new LantariaStateValue(new Guid("6f1c4d88-7224-47c2-973c-6d539cc76de5"));

	    /// <summary>
	    /// DiagnosticBit58 state value, equivalent to the integer 58
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit58 = new LantariaStateValue(new Guid("2711ad98-12b9-45b1-91a4-ab4aa09e90ae"));

	    /// <summary>
	    /// DiagnosticBit59 state value, equivalent to the integer 59
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit59 = new LantariaStateValue(new Guid("8c7b161a-ea30-406c-b65f-d85795298943"));

	    /// <summary>
	    /// DiagnosticBit60 state value, equivalent to the integer 60
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit60 = new LantariaStateValue(new Guid("7e994f4e-2bda-4051-85f1-9dfdf26b7ebe"));

	    /// <summary>
	    /// DiagnosticBit61 state value, equivalent to the integer 61
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit61 = new LantariaStateValue(new Guid("dc6f21a3-8f10-4898-8bb3-f9af6a70aad5"));

	    /// <summary>
	    /// DiagnosticBit62 state value, equivalent to the integer 62
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit62 = new LantariaStateValue(new Guid("9567c0ae-7f83-4943-897f-c9b7fc13c234"));

	    /// <summary>
	    /// DiagnosticBit63 state value, equivalent to the integer 63
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit63 = new LantariaStateValue(new Guid("412fc23a-ade6-4bbf-bfc8-41acd1b070b8"));

	    /// <summary>
	    /// DiagnosticBit64 state value, equivalent to the integer 64
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit64 = new LantariaStateValue(new Guid("58a4346c-7401-4b70-8e65-b30eef207dd5"));

	    /// <summary>
	    /// DiagnosticBit65 state value, equivalent to the integer 65
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit65 = new LantariaStateValue(new Guid("56cac388-9f3b-4af9-82b8-0da4244b3bd3"));

	    /// <summary>
	    /// DiagnosticBit66 state value, equivalent to the integer 66
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit66 = new LantariaStateValue(new Guid("c3b0ebdc-cf54-4942-aee3-20e2d2f783fb"));

	    /// <summary>
	    /// DiagnosticBit67 state value, equivalent to the integer 67
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit67 = new LantariaStateValue(new Guid("09873d1f-2d86-42a2-8a3d-1ccf102e44d8"));

	    /// <summary>
	    /// DiagnosticBit68 state value, equivalent to the integer 68
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit68 = new LantariaStateValue(new Guid("843e4b70-475b-4304-944c-8070629c462f"));

	    /// <summary>
	    /// DiagnosticBit69 state value, equivalent to the integer 69
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit69 = new LantariaStateValue(new Guid("eb0b7a15-708d-45c7-9e76-f3817a70e94f"));

	    /// <summary>
	    /// DiagnosticBit70 state value, equivalent to the integer 70
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit70 = new LantariaStateValue(new Guid("69702295-6681-4f3a-bd87-d439fcb938d6"));

	    /// <summary>
	    /// DiagnosticBit71 state value, equivalent to the integer 71
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit71 = new LantariaStateValue(new Guid("41e372e5-f54c-4b03-b78b-c593a74183a8"));

	    /// <summary>
	    /// DiagnosticBit72 state value, equivalent to the integer 72
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit72 = new LantariaStateValue(new Guid("e97b2b0c-2e32-4317-887a-b79d426dd9e7"));

	    /// <summary>
	    /// DiagnosticBit73 state value, equivalent to the integer 73
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit73 = new LantariaStateValue(new Guid("e5a4dcca-62e8-4d03-bbaa-aeefd52ecffa"));

	    /// <summary>
	    /// DiagnosticBit74 state value, equivalent to the integer 74
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit74 = new LantariaStateValue(new Guid("3c2d9397-1150-46e9-9ef2-12a386456fd7"));

	    /// <summary>
	    /// DiagnosticBit75 state value, equivalent to the integer 75
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit75 = new LantariaStateValue(new Guid("1aa6d32c-3c78-4239-bfdb-47f84de960ea"));

	    /// <summary>
	    /// DiagnosticBit76 state value, equivalent to the integer 76
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit76 = new LantariaStateValue(new Guid("8402d2f9-7286-4e56-9f28-e21dd178a117"));

	    /// <summary>
	    /// DiagnosticBit77 state value, equivalent to the integer 77
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit77 = new LantariaStateValue(new Guid("ec2ab22a-38ef-4307-9183-733d89edf98d"));

	    /// <summary>
	    /// DiagnosticBit78 state value, equivalent to the integer 78
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit78 = new LantariaStateValue(new Guid("e761e05b-08f4-421c-b8ff-73cfa5fd565b"));

	    /// <summary>
	    /// DiagnosticBit79 state value, equivalent to the integer 79
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit79 = new LantariaStateValue(new Guid("b9f9e34d-c99a-486e-935b-38e900941cfd"));

	    /// <summary>
	    /// DiagnosticBit80 state value, equivalent to the integer 80
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit80 = new LantariaStateValue(new Guid("9b5d5a9b-b315-4a29-86e4-ceebb2ccdaa1"));

	    /// <summary>
	    /// DiagnosticBit81 state value, equivalent to the integer 81
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit81 = new LantariaStateValue(new Guid("e035a26c-b8fb-4bc8-8ae7-8c0d5ff40e02"));

	    /// <summary>
	    /// DiagnosticBit82 state value, equivalent to the integer 82
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit82 = new LantariaStateValue(new Guid("c4834fdc-4ea1-4c3a-9d4b-3333e37b471d"));

	    /// <summary>
	    /// DiagnosticBit83 state value, equivalent to the integer 83
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit83 = new LantariaStateValue(new Guid("85309b6c-432b-4baf-aa19-772c0def2478"));

	    /// <summary>
	    /// DiagnosticBit84 state value, equivalent to the integer 84
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit84 = new LantariaStateValue(new Guid("b835dc62-670d-4719-ae0d-bf9d166ec9e7"));

	    /// <summary>
	    /// DiagnosticBit85 state value, equivalent to the integer 85
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit85 = new LantariaStateValue(new Guid("33747f46-7f1b-406b-aaf4-b52aed325c80"));

	    /// <summary>
	    /// DiagnosticBit86 state value, equivalent to the integer 86
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit86 = new LantariaStateValue(new Guid("04bca8d6-d9f8-4e84-a06c-75999112a48a"));

	    /// <summary>
	    /// DiagnosticBit87 state value, equivalent to the integer 87
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit87 = new LantariaStateValue(new Guid("4104ceb0-4c46-4381-84e8-980b78f69bc9"));

	    /// <summary>
	    /// DiagnosticBit88 state value, equivalent to the integer 88
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit88 = new LantariaStateValue(new Guid("aa8b8150-a682-411a-a87d-049a734203fe"));

	    /// <summary>
	    /// DiagnosticBit89 state value, equivalent to the integer 89
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit89 = new LantariaStateValue(new Guid("e0c17504-468f-4c35-a5aa-44b93eab7bc4"));

	    /// <summary>
	    /// DiagnosticBit90 state value, equivalent to the integer 90
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit90 = new LantariaStateValue(new Guid("0804b997-3f3f-4d4c-9dac-589710c20ab2"));

	    /// <summary>
	    /// DiagnosticBit91 state value, equivalent to the integer 91
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit91 = new LantariaStateValue(new Guid("13743ae8-442f-48ba-b10f-659a6192faec"));

	    /// <summary>
	    /// DiagnosticBit92 state value, equivalent to the integer 92
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit92 = new LantariaStateValue(new Guid("fb9bae6e-417d-43f9-afc4-58d1791bd087"));

	    /// <summary>
	    /// DiagnosticBit93 state value, equivalent to the integer 93
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit93 = new LantariaStateValue(new Guid("416ce040-e0f6-40f7-b979-8b8498b16546"));

	    /// <summary>
	    /// DiagnosticBit94 state value, equivalent to the integer 94
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit94 = new LantariaStateValue(new Guid("1a19faef-643b-40f9-899c-1308023d206b"));

	    /// <summary>
	    /// DiagnosticBit95 state value, equivalent to the integer 95
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit95 = new LantariaStateValue(new Guid("d5626bda-4df9-4733-8513-72e29b19604f"));

	    /// <summary>
	    /// DiagnosticBit96 state value, equivalent to the integer 96
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit96 = new LantariaStateValue(new Guid("35e750e7-6d9f-4878-8ca0-0b3bc7d89acc"));

	    /// <summary>
	    /// DiagnosticBit97 state value, equivalent to the integer 97
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit97 = new LantariaStateValue(new Guid("baa24d53-59f0-43e2-9fb1-9972ace2301f"));

	    /// <summary>
	    /// DiagnosticBit98 state value, equivalent to the integer 98
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit98 = new LantariaStateValue(new Guid("53f01a88-8e92-4c88-8da3-12019d1dac63"));

	    /// <summary>
	    /// DiagnosticBit99 state value, equivalent to the integer 99
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit99 = new LantariaStateValue(new Guid("3fc0f7b6-3be9-44a2-9e94-9beb85c69bdd"));

	    /// <summary>
	    /// DiagnosticBit100 state value, equivalent to the integer 100
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit100 = new LantariaStateValue(new Guid("0fc57248-e92f-4cf5-ba8d-8b898de067f5"));

	    /// <summary>
	    /// DiagnosticBit101 state value, equivalent to the integer 101
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit101 = new LantariaStateValue(new Guid("eb1f0e98-1155-4c9d-8c47-0ac231c5b676"));

	    /// <summary>
	    /// DiagnosticBit102 state value, equivalent to the integer 102
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit102 = new LantariaStateValue(new Guid("f0b3feeb-a697-4ad4-8444-00479e4d14e8"));

	    /// <summary>
	    /// DiagnosticBit103 state value, equivalent to the integer 103
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit103 = new LantariaStateValue(new Guid("cb4600a7-7a58-4e34-a85a-bb206292fb2c"));

	    /// <summary>
	    /// DiagnosticBit104 state value, equivalent to the integer 104
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit104 = new LantariaStateValue(new Guid("ec8412c5-da86-49bc-bd93-a9f6fa94e042"));

	    /// <summary>
	    /// DiagnosticBit105 state value, equivalent to the integer 105
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit105 = new LantariaStateValue(new Guid("71b8f492-1d2e-4fe4-85fb-093fed6322e4"));

	    /// <summary>
	    /// DiagnosticBit106 state value, equivalent to the integer 106
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit106 = new LantariaStateValue(new Guid("61a633d9-658c-41eb-8340-359d447266f2"));

	    /// <summary>
	    /// DiagnosticBit107 state value, equivalent to the integer 107
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit107 = new LantariaStateValue(new Guid("12a1a615-d7de-41e2-8bd0-e037bc2fa07c"));

	    /// <summary>
	    /// DiagnosticBit108 state value, equivalent to the integer 108
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit108 = new LantariaStateValue(new Guid("39825e59-34ac-4c04-98ec-772faf586027"));

	    /// <summary>
	    /// DiagnosticBit109 state value, equivalent to the integer 109
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit109 = new LantariaStateValue(new Guid("f771cd34-3fc7-49d3-8572-ac9d49d1bee3"));

	    /// <summary>
	    /// DiagnosticBit110 state value, equivalent to the integer 110
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit110 = new LantariaStateValue(new Guid("11305460-d729-443f-9a86-2e9a644a0a4b"));

	    /// <summary>
	    /// DiagnosticBit111 state value, equivalent to the integer 111
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit111 = new LantariaStateValue(new Guid("3d3a3666-ab70-4b61-abfa-979dc3cc569d"));

	    /// <summary>
	    /// DiagnosticBit112 state value, equivalent to the integer 112
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit112 = new LantariaStateValue(new Guid("448f5ba7-1208-4fdd-bd02-d8a1e6a46f30"));

	    /// <summary>
	    /// DiagnosticBit113 state value, equivalent to the integer 113
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit113 = new LantariaStateValue(new Guid("74df73b9-901e-43f4-8424-0484d709b0fc"));

	    /// <summary>
	    /// DiagnosticBit114 state value, equivalent to the integer 114
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit114 = new LantariaStateValue(new Guid("e953b820-63dd-47b1-a160-43c149b76b65"));

	    /// <summary>
	    /// DiagnosticBit115 state value, equivalent to the integer 115
	    /// </summary>
	    public static LantariaStateValue DiagnosticBit115 = new LantariaStateValue(new Guid("99aa4037-2bd8-439f-bf31-a63ca76e0ec4"));

	    /// <summary>
	    /// This field is declared after all the DiagnosticBit fields on purpose. Static field
	    /// initializers run in textual order, so moving it above them would fill the list with null
	    /// entries. List position equals the bit number: index 0 is DiagnosticBit0 and index 115 is
	    /// DiagnosticBit115, which makes 116 entries in all. Inserting or reordering entries would
	    /// shift that mapping for every definition that shares this list.
	    /// </summary>
	    public static IEnumerable<LantariaStateValueBase> AllStates = new List<LantariaStateValueBase>
                                                                {
                                                                    DiagnosticBit0,
                                                                    DiagnosticBit1,
                                                                    DiagnosticBit2,
                                                                    DiagnosticBit3,
                                                                    DiagnosticBit4,
                                                                    DiagnosticBit5,
                                                                    DiagnosticBit6,
                                                                    DiagnosticBit7,
                                                                    DiagnosticBit8,
                                                                    DiagnosticBit9,
                                                                    DiagnosticBit10,
                                                                    DiagnosticBit11,
                                                                    DiagnosticBit12,
                                                                    DiagnosticBit13,
                                                                    DiagnosticBit14,
                                                                    DiagnosticBit15,
                                                                    DiagnosticBit16,
                                                                    DiagnosticBit17,
                                                                    DiagnosticBit18,
                                                                    DiagnosticBit19,
                                                                    DiagnosticBit20,
                                                                    DiagnosticBit21,
                                                                    DiagnosticBit22,
                                                                    DiagnosticBit23,
                                                                    DiagnosticBit24,
                                                                    DiagnosticBit25,
                                                                    DiagnosticBit26,
                                                                    DiagnosticBit27,
                                                                    DiagnosticBit28,
                                                                    DiagnosticBit29,
                                                                    DiagnosticBit30,
                                                                    DiagnosticBit31,
                                                                    DiagnosticBit32,
                                                                    DiagnosticBit33,
                                                                    DiagnosticBit34,
                                                                    DiagnosticBit35,
                                                                    DiagnosticBit36,
                                                                    DiagnosticBit37,
                                                                    DiagnosticBit38,
                                                                    DiagnosticBit39,
                                                                    DiagnosticBit40,
                                                                    DiagnosticBit41,
                                                                    DiagnosticBit42,
                                                                    DiagnosticBit43,
                                                                    DiagnosticBit44,
                                                                    DiagnosticBit45,
                                                                    DiagnosticBit46,
                                                                    DiagnosticBit47,
                                                                    DiagnosticBit48,
                                                                    DiagnosticBit49,
                                                                    DiagnosticBit50,
                                                                    DiagnosticBit51,
                                                                    DiagnosticBit52,
                                                                    DiagnosticBit53,
                                                                    DiagnosticBit54,
                                                                    DiagnosticBit55,
                                                                    DiagnosticBit56,
                                                                    DiagnosticBit57,
                                                                    DiagnosticBit58,
                                                                    DiagnosticBit59,
                                                                    DiagnosticBit60,
                                                                    DiagnosticBit61,
                                                                    DiagnosticBit62,
                                                                    DiagnosticBit63,
                                                                    DiagnosticBit64,
                                                                    DiagnosticBit65,
                                                                    DiagnosticBit66,
                                                                    DiagnosticBit67,
                                                                    DiagnosticBit68,
                                                                    DiagnosticBit69,
                                                                    DiagnosticBit70,
                                                                    DiagnosticBit71,
                                                                    DiagnosticBit72,
                                                                    DiagnosticBit73,
                                                                    DiagnosticBit74,
                                                                    DiagnosticBit75,
                                                                    DiagnosticBit76,
                                                                    DiagnosticBit77,
                                                                    DiagnosticBit78,
                                                                    DiagnosticBit79,
                                                                    DiagnosticBit80,
                                                                    DiagnosticBit81,
                                                                    DiagnosticBit82,
                                                                    DiagnosticBit83,
                                                                    DiagnosticBit84,
                                                                    DiagnosticBit85,
                                                                    DiagnosticBit86,
                                                                    DiagnosticBit87,
                                                                    DiagnosticBit88,
                                                                    DiagnosticBit89,
                                                                    DiagnosticBit90,
                                                                    DiagnosticBit91,
                                                                    DiagnosticBit92,
                                                                    DiagnosticBit93,
                                                                    DiagnosticBit94,
                                                                    DiagnosticBit95,
                                                                    DiagnosticBit96,
                                                                    DiagnosticBit97,
                                                                    DiagnosticBit98,
                                                                    DiagnosticBit99,
                                                                    DiagnosticBit100,
                                                                    DiagnosticBit101,
                                                                    DiagnosticBit102,
                                                                    DiagnosticBit103,
                                                                    DiagnosticBit104,
                                                                    DiagnosticBit105,
                                                                    DiagnosticBit106,
                                                                    DiagnosticBit107,
                                                                    DiagnosticBit108,
                                                                    DiagnosticBit109,
                                                                    DiagnosticBit110,
                                                                    DiagnosticBit111,
                                                                    DiagnosticBit112,
                                                                    DiagnosticBit113,
                                                                    DiagnosticBit114,
                                                                    DiagnosticBit115
                                                                };
	    #endregion // Static Fields  

	    /// <summary>
	    /// Triggers the static initialization of the struct.
	    /// </summary>
	    public static void InitializeStruct()
	    {
	    }
	}


	/// <summary>
	/// Diagnostic bits of the IVP instance - increments, exports and config changes monitoring
	/// </summary>
	public struct IvpAppDiag
	{
	    #region Static Fields

	    /// <summary>
	    /// IvpAppDiag State definition.
	    /// </summary>
	    public static readonly LantariaStateDefinition Definition = new LantariaStateDefinition(new Guid("a3dab79b-c52f-42e3-8652-3de1359e1e41"),
                                                                               DataDomain.Monitoring,
                                                                               Mpc4g2StatesDefinitionProvider.DiagnosticBitType.AllStates,
                                                                               Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit0);
	    #endregion // Static Fields  

	    /// <summary>
	    /// Triggers the static initialization of the struct.
	    /// </summary>
	    public static void InitializeStruct()
	    {
	    }
	}


	/// <summary>
	/// Diagnostic bits of the SVPa instance - increments, exports and config changes monitoring
	/// </summary>
	public struct SvpaAppDiag
	{
	    #region Static Fields

	    /// <summary>
	    /// SvpaAppDiag State definition.
	    /// </summary>
	    public static readonly LantariaStateDefinition Definition = new LantariaStateDefinition(new Guid("8ff78d02-3b69-4b9c-8bd2-9fdbf0f01335"),
                                                                               DataDomain.Monitoring,
                                                                               Mpc4g2StatesDefinitionProvider.DiagnosticBitType.AllStates,
                                                                               Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit0);
	    #endregion // Static Fields     

	    /// <summary>
	    /// Triggers the static initialization of the struct.
	    /// </summary>
	    public static void InitializeStruct()
	    {
	    }
	}


	/// <summary>
	/// Diagnostic bits of the SVPb instance - increments, exports and config changes monitoring
	/// </summary>
	public struct SvpbAppDiag
	{
	    #region Static Fields

	    /// <summary>
	    /// SvpbAppDiag State definition.
	    /// </summary>
	    public static readonly LantariaStateDefinition Definition = new LantariaStateDefinition(new Guid("0027d88c-8942-4494-80bb-4bd7eaf5761b"),
                                                                               DataDomain.Monitoring,
                                                                               Mpc4g2StatesDefinitionProvider.DiagnosticBitType.AllStates,
                                                                               Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit0);
	    #endregion // Static Fields  

	    /// <summary>
	    /// Triggers the static initialization of the struct.
	    /// </summary>
	    public static void InitializeStruct()
	    {
	    }
	}


	/// <summary>
	/// XNP Number of Connections ENUM
	/// </summary>
	public struct XnpNbrConnections
	{
	    #region Static Fields

	    /// <summary>
	    /// Unknown XNP Number of Connections state
	    /// </summary>
	    public static LantariaStateValue Unknown = new LantariaStateValue(new Guid("3cd05e69-038c-4f22-8cc5-19bb1ee2ef51"));

	    /// <summary>
	    /// XNP Number of Connections 1
	    /// </summary>
	    public static LantariaStateValue Connection1 = new LantariaStateValue(new Guid("f31178fe-19f3-4b5d-b950-781366e114b7"));

	    /// <summary>
	    /// XNP Number of Connections 2
	    /// </summary>
	    public static LantariaStateValue Connection2 = new LantariaStateValue(new Guid("bb7c6038-2dcd-4968-9c7c-d89b910e2c1a"));

	    /// <summary>
	    /// XNP Number of Connections 3
	    /// </summary>
	    public static LantariaStateValue Connection3 = new LantariaStateValue(new Guid("7cf78eaa-cbbe-4cff-a2af-5d1d0bf12396"));

	    /// <summary>
	    /// XNP Number of Connections 4
	    /// </summary>
	    public static LantariaStateValue Connection4 = new LantariaStateValue(new Guid("f6b139ad-fcac-458e-a48d-121da54faec2"));

	    /// <summary>
	    /// XNP Number of Connections 5
	    /// </summary>
	    public static LantariaStateValue Connection5 = new LantariaStateValue(new Guid("c08ad0f7-317b-44ca-b4f8-e79885b32d2e"));

	    /// <summary>
	    /// XNP Number of Connections 6
	    /// </summary>
	    public static LantariaStateValue Connection6 = new LantariaStateValue(new Guid("5734cd5a-08fa-466e-9179-1f25dae0bbd1"));

	    /// <summary>
	    /// XNP Number of Connections 7
	    /// </summary>
	    public static LantariaStateValue Connection7 = new LantariaStateValue(new Guid("2d0612cf-fdf9-436c-9f21-42ddd06b46f2"));

	    /// <summary>
	    /// List of all XNP Number of Connections state
	    /// </summary>
	    public static IEnumerable<LantariaStateValueBase> AllStates = new List<LantariaStateValueBase>
                                                                {
                                                                    Unknown,
                                                                    Connection1,
                                                                    Connection2,
                                                                    Connection3,
                                                                    Connection4,
                                                                    Connection5,
                                                                    Connection6,
                                                                    Connection7
                                                                };
	    
	    /// <summary>
	    /// The state Definition.
	    /// </summary>
	    public static readonly LantariaStateDefinition Definition = new LantariaStateDefinition(new Guid("bbba466e-ec22-4ea3-87b7-f517c9807659"),
                                                                                   DataDomain.Monitoring,
                                                                                   AllStates,
                                                                                   Unknown);
	    #endregion // Static Fields  

	    /// <summary>
	    /// Triggers the static initialization of the struct.
	    /// </summary>
	    public static void InitializeStruct()
	    {
	    }
	} 


	#region XnpMaxConnections

	/// <summary>
	/// Max Connections Exceeded State
	/// </summary>
	public struct XnpMaxConnections
	{
	    #region Static Fields

	    /// <summary>
	    /// The max connections has not been exceeded
	    /// </summary>
	    public static LantariaStateValue NotExceeded = new LantariaStateValue(new Guid("d96d4f7a-a689-4b02-93e8-c4292541356a"));

	    /// <summary>
	    /// The max connections has been exceeded
	    /// </summary>
	    public static LantariaStateValue Exceeded = new LantariaStateValue(new Guid("75440560-b2f4-4195-9abb-a65b1dab9d29"));

	    /// <summary>
	    /// Unknown XNP Max Connections state
	    /// </summary>
	    public static LantariaStateValue Unknown = new LantariaStateValue(new Guid("f3cabd7a-fb9d-4d6d-9ccb-b02ceeb53023"));

	    /// <summary>
	    /// List of all XNP Max Connections states
	    /// </summary>
	    public static IEnumerable<LantariaStateValueBase> AllStates = new List<LantariaStateValueBase>
	                                                              {
	                                                                  Unknown,
	                                                                  Exceeded,
	                                                                  NotExceeded
	                                                              };

	    /// <summary>
	    /// The state Definition.
	    /// </summary>
	    public static readonly LantariaStateDefinition Definition = new LantariaStateDefinition(new Guid("700db64b-0db8-4e14-a9ee-d1bfe50a7fdf"),
                                                                               DataDomain.Monitoring,
                                                                               AllStates,
                                                                               Unknown);
	    #endregion // Static Fields     

	    /// <summary>
	    /// Triggers the static initialization of the struct.
	    /// </summary>
	    public static void InitializeStruct()
	    {
	    }
	} 
	#endregion //XnpMaxConnections


	#region EthernetLinkStatus

	/// <summary>
	/// Ethernet link status
	/// </summary>
	public struct EthernetLinkStatus
	{
	    #region Static Fields
	    /// <summary>
	    /// Up and running state
	    /// </summary>
	    public static LantariaStateValue Connected = new LantariaStateValue(new Guid("f10a9bf5-9f29-4456-8d30-fdaf7a2b5900"));

	    /// <summary>
	    /// Not up and running state
	    /// </summary>
	    public static LantariaStateValue NotConnected = new LantariaStateValue(new Guid("27e776a1-243b-4e89-8c5f-f0567f12f266"));

	    /// <summary>
	    /// Unknown state
	    /// </summary>
	    public static LantariaStateValue Unknown = new LantariaStateValue(new Guid("62cba257-11b4-4cc2-befb-e5543061ad79"));

	    /// <summary>
	    /// List of all state values
	    /// </summary>
	    public static IEnumerable<LantariaStateValueBase> AllStates = new List<LantariaStateValueBase>
	                                                              {
	                                                                  Unknown,
	                                                                  Connected,
	                                                                  NotConnected
	                                                              };

	    /// <summary>
	    /// The state Definition.
	    /// </summary>
	    public static readonly LantariaStateDefinition Definition = new LantariaStateDefinition(new Guid("4735debf-057e-4058-9da6-542b9baaad0d"),
                                                                               DataDomain.Monitoring,
                                                                               AllStates,
                                                                               Unknown);
	    #endregion // Static Fields     

	    /// <summary>
	    /// Triggers the static initialization of the struct.
	    /// </summary>
	    public static void InitializeStruct()
	    {
	    }
	}
	#endregion //EthernetLinkStatus


	#region DsiStatus

	/// <summary>
	/// Danger Switch input (DSI) status
	/// </summary>
	public struct DsiStatus
	{
	    #region Static Fields
	    /// <summary>
	    /// Nominal trip multiply active
	    /// </summary>
	    public static LantariaStateValue Active = new LantariaStateValue(new Guid("0c3b4578-8e65-44f9-bb26-a8d37c2f1bce"));

	    /// <summary>
	    /// Nominal trip multiply not active
	    /// </summary>
	    public static LantariaStateValue NotActive = new LantariaStateValue(new Guid("a96600f0-e891-4c2a-9a24-1e5bbf35e20a"));

	    /// <summary>
	    /// Unknown state
	    /// </summary>
	    public static LantariaStateValue Unknown = new LantariaStateValue(new Guid("6ffc827f-ed0f-4a73-8118-b7b80f6baefe"));

	    /// <summary>
	    /// List of all state values
	    /// </summary>
	    public static IEnumerable<LantariaStateValueBase> AllStates = new List<LantariaStateValueBase>
	                                                              {
	                                                                  Unknown,
	                                                                  Active,
	                                                                  NotActive
	                                                              };

	    #region TripMultiplyDefinition

	    /// <summary>
	    /// The TripMultiplyDefinition state Definition.
	    /// </summary>
	    public static readonly LantariaStateDefinition TripMultiplyDefinition = new LantariaStateDefinition(new Guid("5307cc80-3c1b-49c8-9de9-11452aeb2946"),
                                                                                               DataDomain.Monitoring,
                                                                                               AllStates,
                                                                                               Unknown);
	    #endregion // TripMultiplyDefinition

	    #region DangerBypassDefinition

	    /// <summary>
	    /// The DangerBypassDefinition state Definition.
	    /// </summary>
	    public static readonly LantariaStateDefinition DangerBypassDefinition = new LantariaStateDefinition(new Guid("94190252-49ea-4ed0-90ef-86d421a8722a"),
                                                                                               DataDomain.Monitoring,
                                                                                               AllStates,
                                                                                               Unknown);
	    #endregion // DangerBypassDefinition
	    #endregion // Static Fields        

	    /// <summary>
	    /// Triggers the static initialization of the struct.
	    /// </summary>
	    public static void InitializeStruct()
	    {
	    }
	}
	#endregion //DsiStatus


	#region SensorPowerSupplyStatus

	/// <summary>
	/// Sensor power supply status
	/// </summary>
	public struct SensorPowerSupplyStatus
	{
	    #region Static Fields
	    /// <summary>
	    /// Enabled
	    /// </summary>
	    public static LantariaStateValue On = new LantariaStateValue(new Guid("3c888673-2358-4de9-b4a5-6bb76c784141"));

	    /// <summary>
	    /// Disabled
	    /// </summary>
	    public static LantariaStateValue Off = new LantariaStateValue(new Guid("876ea62d-6bd7-493c-9a25-405dc232322c"));

	    /// <summary>
	    /// Unknown state
	    /// </summary>
	    public static LantariaStateValue Unknown = new LantariaStateValue(new Guid("2ecce87e-9196-4fdb-a99c-4d55fe2157ce"));

	    /// <summary>
	    /// List of all state values
	    /// </summary>
	    public static IEnumerable<LantariaStateValueBase> AllStates = new List<LantariaStateValueBase>
	                                                              {
	                                                                  Unknown,
	                                                                  On,
	                                                                  Off
	                                                              };

	    /// <summary>
	    /// The state Definition.
	    /// </summary>
	    public static readonly LantariaStateDefinition Definition = new LantariaStateDefinition(new Guid("67837b34-58a6-42cb-8aaf-2588a2dc0dc9"),
                                                                               DataDomain.Monitoring,
                                                                               AllStates,
                                                                               Unknown);
	    #endregion // Static Fields    

	    /// <summary>
	    /// Triggers the static initialization of the struct.
	    /// </summary>
	    public static void InitializeStruct()
	    {
	    }
	}
	#endregion //SensorPowerSupplyStatus


	#region SensorOkStatus

	/// <summary>
	/// Sensor OK status
	/// </summary>
	public struct SensorOkStatus
	{
	    #region Static Fields

	    /// <summary>
	    /// Status OK
	    /// </summary>
	    public static LantariaStateValue Ok = new LantariaStateValue(new Guid("942d94c3-9606-4810-8c64-ac5c40e81483"));

	    /// <summary>
	    /// Not OK
	    /// </summary>
	    public static LantariaStateValue NotOk = new LantariaStateValue(new Guid("561832e5-4d0f-4b43-8d7c-1b8add8689a9"));

	    /// <summary>
	    /// Unknown state
	    /// </summary>
	    public static LantariaStateValue Unknown = new LantariaStateValue(new Guid("9f8c092d-e65f-48c3-93bc-a05d37b29678"));

	    /// <summary>
	    /// List of all state values
	    /// </summary>
	    public static IEnumerable<LantariaStateValueBase> AllStates = new List<LantariaStateValueBase>
	                                                              {
	                                                                  Unknown,
	                                                                  Ok,
	                                                                  NotOk
	                                                              };

	    /// <summary>
	    /// The state Definition.
	    /// </summary>
	    public static readonly LantariaStateDefinition Definition = new LantariaStateDefinition(new Guid("29dd9d3c-c7a7-4d2d-bf24-c0e83dc56b3e"),
                                                                               DataDomain.Monitoring,
                                                                               AllStates,
                                                                               Unknown);
	    #endregion // Static Fields       

	    /// <summary>
	    /// Triggers the static initialization of the struct.
	    /// </summary>
	    public static void InitializeStruct()
	    {
	    }
	} 
	#endregion //SensorOkStatus


	#region SensorOkRegionStatus
	/// <summary>
	/// Integer value describes in which lookup time region the active DT is when not in the OK region
	/// </summary>
	public struct SensorOkRegionStatus
	{
	    #region Static Fields
	    /// <summary>
	    /// Not in OK region, DT/TTFD is in lookup table region 0
	    /// </summary>
	    public static LantariaStateValue Region0 = new LantariaStateValue(new Guid("fef8ef6c-3c59-4b1a-97cf-b4a50a62c319"));

	    /// <summary>
	    /// Not in OK region, DT/TTFD is in lookup table region 1
	    /// </summary>
	    public static LantariaStateValue Region1 = new LantariaStateValue(new Guid("3771fe47-ec9c-43bc-bd4d-e2a8cc579eefinteger"));

	    /// <summary>
	    /// Not in OK region, DT/TTFD is in lookup table region 2
	    /// </summary>
	    public static LantariaStateValue Region2 = new LantariaStateValue(new Guid("21aa8520-e238-4fd0-a94b-cfea02109731"));

	    /// <summary>
	    /// Not in OK region, DT/TTFD is in lookup table region 3
	    /// </summary>
	    public static LantariaStateValue Region3 = new LantariaStateValue(new Guid("7bc10d2c-0352-4e09-a531-f0d937a637c8"));

	    /// <summary>
	    /// Not in OK region, DT/TTFD is in lookup table region 4
	    /// </summary>
	    public static LantariaStateValue Region4 = new LantariaStateValue(new Guid("9b4798ee-09ae-4579-8076-c53526af656c"));

	    /// <summary>
	    /// Not in OK region, DT/TTFD is in lookup table region 5
	    /// </summary>
	    public static LantariaStateValue Region5 = new LantariaStateValue(new Guid("7374b55e-9c26-42a0-9b85-87b30b8e0cee"));

	    /// <summary>
	    /// Not in OK region, DT/TTFD is in lookup table region 6
	    /// </summary>
	    public static LantariaStateValue Region6 = new LantariaStateValue(new Guid("1da8b87d-c62f-4b37-9265-50c07ba78874"));

	    /// <summary>
	    /// Not in OK region, DT/TTFD is in lookup table region 7
	    /// </summary>
	    public static LantariaStateValue Region7 = new LantariaStateValue(new Guid("07a17f88-d3db-4fe3-8776-36463420c9be"));

	    /// <summary>
	    /// Not in OK region, DT/TTFD is in lookup table region 8
	    /// </summary>
	    public static LantariaStateValue Region8 = new LantariaStateValue(new Guid("f805d4d3-d0b8-4233-8514-5ccf18b3b893"));

	    /// <summary>
	    /// Not in OK region, DT/TTFD is in lookup table region 9
	    /// </summary>
	    public static LantariaStateValue Region9 = new LantariaStateValue(new Guid("57275b5b-da9f-4b4d-8c29-e2c08a12ec71"));

	    /// <summary>
	    /// Not in OK region, DT/TTFD is in lookup table region 10
	    /// </summary>
	    public static LantariaStateValue Region10 = new LantariaStateValue(new Guid("b1fa83d3-1dbe-4430-b1ab-d47f20e7a1ae"));

	    /// <summary>
	    /// Not in OK region, DT/TTFD is in lookup table region 11
	    /// </summary>
	    public static LantariaStateValue Region11 = new LantariaStateValue(new Guid("62ae243a-b055-4149-9402-e576808122e8"));

	    /// <summary>
	    /// Not in OK region, DT/TTFD is in lookup table region 12
	    /// </summary>
	    public static LantariaStateValue Region12 = new LantariaStateValue(new Guid("7a23c6b9-ffbb-45cd-9284-33efafd26f20"));

	    /// <summary>
	    /// Not in OK region, DT/TTFD is in lookup table region 13
	    /// </summary>
	    public static LantariaStateValue Region13 = new LantariaStateValue(new Guid("891ef209-d0b6-4b25-995f-abb9448bbae3"));

	    /// <summary>
	    /// Not in OK region, DT/TTFD is in lookup table region 14
	    /// </summary>
	    public static LantariaStateValue Region14 = new LantariaStateValue(new Guid("eac2965d-6eeb-440b-aa71-1eb54e41890b"));

	    /// <summary>
	    /// Not in OK region, DT/TTFD is in lookup table region 15
	    /// </summary>
	    public static LantariaStateValue Region15 = new LantariaStateValue(new Guid("e923800a-4e66-48a0-a4db-a4201f94c3dd"));

	    /// <summary>
	    /// Sensor is in OK region - regardless of the lookup table region
	    /// </summary>
	    public static LantariaStateValue NoRegion = new LantariaStateValue(new Guid("f57e7f40-1d0a-46cb-9617-ed9f3ff35fd3"));

	    /// <summary>
	    /// Unknown status
	    /// </summary>
	    public static LantariaStateValue Unknown = new LantariaStateValue(new Guid("1643531d-81f9-4660-935c-c44be7c263dc"));

	    /// <summary>
	    /// List of all state values
	    /// </summary>
	    public static IEnumerable<LantariaStateValueBase> AllStates = new List<LantariaStateValueBase>
                                                                {
                                                                    Region0,
                                                                    Region1,
                                                                    Region2,
                                                                    Region3,
                                                                    Region4,
                                                                    Region5,
                                                                    Region6,
                                                                    Region7,
                                                                    Region8,
                                                                    Region9,
                                                                    Region10,
                                                                    Region11,
                                                                    Region12,
                                                                    Region13,
                                                                    Region14,
                                                                    Region15,
                                                                    NoRegion,
                                                                    Unknown
                                                                };

	    /// <summary>
	    /// The state Definition.
	    /// </summary>
	    public static readonly LantariaStateDefinition Definition = new LantariaStateDefinition(new Guid("958706bc-5d80-4017-b7f0-803268af77a7"),
                                                                               DataDomain.Monitoring,
                                                                               AllStates,
                                                                               Unknown);
	    #endregion //Static Fields  

	    /// <summary>
	    /// Triggers the static initialization of the struct.
	    /// </summary>
	    public static void InitializeStruct()
	    {
	    }
	}
	#endregion //SensorOkRegionStatus


	#region ButtonStatus

	/// <summary>
	/// Status of buttons
	/// </summary>
	public struct ButtonStatus
	{
	    #region Static Fields

	    /// <summary>
	    /// Status locked
	    /// </summary>
	    public static LantariaStateValue Locked = new LantariaStateValue(new Guid("0951470d-1e04-4559-a72d-09f25f66a933"));

	    /// <summary>
	    /// Status unlocked
	    /// </summary>
	    public static LantariaStateValue Unlocked = new LantariaStateValue(new Guid("f4ef89b8-0b89-41a1-9fad-+ 0fe"));

	    /// <summary>
	    /// Unknown state
	    /// </summary>
	    public static LantariaStateValue Unknown = new LantariaStateValue(new Guid("97916e2f-1335-45dd-b911-9c6d39525a37"));

	    /// <summary>
	    /// List of all state values
	    /// </summary>
	    public static IEnumerable<LantariaStateValueBase> AllStates = new List<LantariaStateValueBase>
	                                                              {
	                                                                  Unknown,
	                                                                  Locked,
	                                                                  Unlocked
	                                                              };

	    #region UnlockButtonDefinition

	    /// <summary>
	    /// The UnlockButton state Definition.
	    /// </summary>
	    public static readonly LantariaStateDefinition UnlockButtonDefinition = new LantariaStateDefinition(new Guid("d7fb5621-37b3-4ad9-a99f-d751b3e77a32"),
                                                                               DataDomain.Monitoring,
                                                                               AllStates,
                                                                               Unknown);
	    #endregion // UnlockButtonDefinition

	    #region ProtectionTestButtonDefinition

	    /// <summary>
	    /// The ProtectionTestButton state Definition.
	    /// </summary>
	    public static readonly LantariaStateDefinition ProtectionTestButtonDefinition = new LantariaStateDefinition(new Guid("720e52a0-337a-40de-a512-8c17c99a4dd2"),
                                                                               DataDomain.Monitoring,
                                                                               AllStates,
                                                                               Unknown);
	    #endregion // ProtectionTestButtonDefinition
	    #endregion // Static Fields       

	    /// <summary>
	    /// Triggers the static initialization of the struct.
	    /// </summary>
	    public static void InitializeStruct()
	    {
	    }
	}
	#endregion //ButtonStatus


	#region VmeSlotId

	/// <summary>
	/// VME slot id
	/// </summary>
	public struct VmeSlotId
	{
	    #region Static Fields

	    /// <summary>
	    /// slot 0
	    /// </summary>
	    public static LantariaStateValue Slot0 = new LantariaStateValue(new Guid("f4d41fd3-c88d-4230-9e98-df3cf104295a"));

	    /// <summary>
	    /// slot 1
	    /// </summary>
	    public static LantariaStateValue Slot1 = new LantariaStateValue(new Guid("564d9548-8149-400b-9d20-cff53881ca81"));

	    /// <summary>
	    /// slot 2
	    /// </summary>
	    public static LantariaStateValue Slot2 = new LantariaStateValue(new Guid("59b681c0-eec1-4a03-beb3-3f1ed2e8b837"));

	    /// <summary>
	    /// slot 3
	    /// </summary>
	    public static LantariaStateValue Slot3 = new LantariaStateValue(new Guid("75aa05a3-07ee-478f-910b-88cde6f084a6"));

	    /// <summary>
	    /// slot 4
	    /// </summary>
	    public static LantariaStateValue Slot4 = new LantariaStateValue(new Guid("4dbba561-545f-42c4-bc93-3f0df3c23967"));

	    /// <summary>
	    /// slot 5
	    /// </summary>
	    public static LantariaStateValue Slot5 = new LantariaStateValue(new Guid("0976e85a-8b08-4b61-b087-b2a7dfee27b9"));

	    /// <summary>
	    /// slot 6
	    /// </summary>
	    public static LantariaStateValue Slot6 = new LantariaStateValue(new Guid("eaed01bc-132a-46af-a0c3-0cc849f035ce"));

	    /// <summary>
	    /// slot 7
	    /// </summary>
	    public static LantariaStateValue Slot7 = new LantariaStateValue(new Guid("594e34c1-80b7-4afd-94b4-3a9e69e322e2"));

	    /// <summary>
	    /// slot 8
	    /// </summary>
	    public static LantariaStateValue Slot8 = new LantariaStateValue(new Guid("6f0e9db1-d5fa-4c5a-ac90-72fe53e42c7e"));

	    /// <summary>
	    /// slot 9
	    /// </summary>
	    public static LantariaStateValue Slot9 = new LantariaStateValue(new Guid("50e558dc-1963-4275-959c-5815a1554e51"));

	    /// <summary>
	    /// slot 10
	    /// </summary>
	    public static LantariaStateValue Slot10 = new LantariaStateValue(new Guid("cec75cbd-d46e-479a-bfeb-eb3e0ae89fb3"));

	    /// <summary>
	    /// slot 11
	    /// </summary>
	    public static LantariaStateValue Slot11 = new LantariaStateValue(new Guid("9e6f579e-ac0d-451b-8bca-0d3bc02e0fc8"));

	    /// <summary>
	    /// slot 12
	    /// </summary>
	    public static LantariaStateValue Slot12 = new LantariaStateValue(new Guid("045ddf15-fe50-4225-bfae-68e2bdf744ea"));

	    /// <summary>
	    /// slot 13
	    /// </summary>
	    public static LantariaStateValue Slot13 = new LantariaStateValue(new Guid("c54a812c-a592-47be-8aec-4abf13073e8c"));

	    /// <summary>
	    /// slot 14
	    /// </summary>
	    public static LantariaStateValue Slot14 = new LantariaStateValue(new Guid("7e95ae4d-c2f6-470f-9ab9-68b5c2436440"));

	    /// <summary>
	    /// Unknown state
	    /// </summary>
	    public static LantariaStateValue Unknown = new LantariaStateValue(new Guid("20c4add3-a781-41b7-9ca6-c14d8afa3198"));

	    /// <summary>
	    /// List of all state values
	    /// </summary>
	    public static IEnumerable<LantariaStateValueBase> AllStates = new List<LantariaStateValueBase>
                                                                {
                                                                    Unknown,
                                                                    Slot0 ,
                                                                    Slot1 ,
                                                                    Slot2 ,
                                                                    Slot3 ,
                                                                    Slot4 ,
                                                                    Slot5 ,
                                                                    Slot6 ,
                                                                    Slot7 ,
                                                                    Slot8 ,
                                                                    Slot9 ,
                                                                    Slot10,
                                                                    Slot11,
                                                                    Slot12,
                                                                    Slot13,
                                                                    Slot14
                                                                };

	    /// <summary>
	    /// The state Definition.
	    /// </summary>
	    public static readonly LantariaStateDefinition Definition = new LantariaStateDefinition(new Guid("6750dd00-9bc2-42e3-b578-92a8b7e56f01"),
                                                                               DataDomain.Monitoring,
                                                                               AllStates,
                                                                               Unknown);
	    #endregion // Static Fields      

	    /// <summary>
	    /// Triggers the static initialization of the struct.
	    /// </summary>
	    public static void InitializeStruct()
	    {
	    }
	}
	#endregion //VmeSlotId


	/// <summary>
	/// License status struct
	/// </summary>
	public struct LicensingStatus
	{
	    #region Static Fields

	    /// <summary>
	    /// Unknown status
	    /// </summary>
	    public static LantariaStateValue Unknown = new LantariaStateValue(new Guid("c45e31ea-a043-49dc-b337-272421e5e491"));

	    /// <summary>
	    /// No license found
	    /// </summary>
	    public static LantariaStateValue NoLicense = new LantariaStateValue(new Guid("e1282289-4b35-4de8-b90f-e9107dfbe82a"));

	    /// <summary>
	    /// Invalid license
	    /// </summary>
	    public static LantariaStateValue InvalidLicense = new LantariaStateValue(new Guid("18484c7e-941d-4dca-9505-0962a01f1df3"));

	    /// <summary>
	    /// Valid license
	    /// </summary>
	    public static LantariaStateValue ValidLicense = new LantariaStateValue(new Guid("f0b77b73-cae3-46d9-8c13-50e6b365c1f3"));

	    /// <summary>
	    /// List of all state values
	    /// </summary>
	    public static IEnumerable<LantariaStateValueBase> AllStates = new List<LantariaStateValueBase>
	                                                              {
	                                                                  Unknown,
	                                                                  NoLicense,
	                                                                  InvalidLicense,
	                                                                  ValidLicense
	                                                              };

	    /// <summary>
	    /// The state Definition.
	    /// </summary>
	    public static readonly LantariaStateDefinition Definition = new LantariaStateDefinition(new Guid("f32722dc-6ca1-4b6b-8d09-cb24d0561c4d"),
                                                                               DataDomain.Monitoring,
                                                                               AllStates,
                                                                               Unknown);
	    #endregion // Static Fields     

	    /// <summary>
	    /// Triggers the static initialization of the struct.
	    /// </summary>
	    public static void InitializeStruct()
	    {
	    }
	}
	#endregion //Nested classes
}
