/*
 * Declares a fixed set of system-generated event definitions as static read-only fields and
 * registers a resource manager for them with the shared resource helper under a fixed key. Each
 * definition is built from an id string, a data domain and, for five of them, an explicit event
 * level. Static field initializers run in declaration order before the static constructor body, so
 * every definition already exists when the registration call is made. Callers reach the
 * definitions through the fields, and calling Register, which does nothing itself, is enough to
 * trigger that initialisation.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events.Definition;
using ch.AlraBex.Lantaria.Resources;
using System.Resources;

namespace ch.AlraBex.Lantaria.Configuration.Dms;

/// <summary>
/// Because the class declares an explicit static constructor, the runtime initialises it exactly
/// when a static member is first accessed or a static method is first called, not earlier.
/// </summary>
public static class DmsEventDefinitionsProvider
{
    /// <summary>
    /// The four fixed-limit alarms from here down are the only definitions in the Dms domain, and
    /// each passes Warning explicitly as its level.
    /// </summary>
    public static readonly LantariaSystemGeneratedEventDefinition FixedLimitAlarm = new LantariaSystemGeneratedEventDefinition("4A411E74-D850-478E-A606-606E2EB49CEB", DataDomain.Dms, LantariaEventLevel.Warning);

    public static readonly LantariaSystemGeneratedEventDefinition AmplitudeFixedLimitAlarm = new LantariaSystemGeneratedEventDefinition("130CE37A-1C68-483F-A878-29EB4AE42BA7", DataDomain.Dms, LantariaEventLevel.Warning);

    public static readonly LantariaSystemGeneratedEventDefinition PhaseFixedLimitAlarm = new LantariaSystemGeneratedEventDefinition("05A66B37-B189-468F-8504-162970937D85", DataDomain.Dms, LantariaEventLevel.Warning);

    public static readonly LantariaSystemGeneratedEventDefinition FrequencyFixedLimitAlarm = new LantariaSystemGeneratedEventDefinition("8CD004EC-DD3E-4376-BC51-D0A477F6C65E", DataDomain.Dms, LantariaEventLevel.Warning);

    /// <summary>
    /// From here on every definition is in the System domain; those without a third argument take
    /// whatever level the constructor uses when none is passed.
    /// </summary>
    public static readonly LantariaSystemGeneratedEventDefinition OperatingModeChange = new LantariaSystemGeneratedEventDefinition("312C1DA0-7275-41B6-BC36-B635B946C6FA", DataDomain.System);

    public static readonly LantariaSystemGeneratedEventDefinition PtpSynch = new LantariaSystemGeneratedEventDefinition("58A303E2-8E06-469C-983F-D7F68786B738", DataDomain.System);

    public static readonly LantariaSystemGeneratedEventDefinition PtpMaster = new LantariaSystemGeneratedEventDefinition("D889C0D8-11AF-48CC-A841-D857CDA9DE90", DataDomain.System);

    public static readonly LantariaSystemGeneratedEventDefinition GlobalSynch = new LantariaSystemGeneratedEventDefinition("D1D22335-DF06-4429-95C5-344425283F96", DataDomain.System);

    public static readonly LantariaSystemGeneratedEventDefinition ConnectionChangeOnXnpMainService = new LantariaSystemGeneratedEventDefinition("27E15B37-7D10-426B-A4C8-EB3DCA4369BC", DataDomain.System);

    public static readonly LantariaSystemGeneratedEventDefinition MaximumConnections = new LantariaSystemGeneratedEventDefinition("86CE63C5-16D5-4563-85DD-46B7195EC01E", DataDomain.System);

    public static readonly LantariaSystemGeneratedEventDefinition NewPairing = new LantariaSystemGeneratedEventDefinition("A692E738-631A-42CD-A46D-204FA08FB1A0", DataDomain.System);

    public static readonly LantariaSystemGeneratedEventDefinition ConfigurationChanged = new LantariaSystemGeneratedEventDefinition("72EC381A-9626-42BB-907D-0ECA50568A3F", DataDomain.System);

    public static readonly LantariaSystemGeneratedEventDefinition DsiStatusChanged = new LantariaSystemGeneratedEventDefinition("184FB87C-9ECE-453D-A998-F70530400537", DataDomain.System);

    public static readonly LantariaSystemGeneratedEventDefinition SensorPowerSupply = new LantariaSystemGeneratedEventDefinition("AC5FF42A-5B41-415F-A801-AFD5D4F137BC", DataDomain.System);

    public static readonly LantariaSystemGeneratedEventDefinition SensorOk = new LantariaSystemGeneratedEventDefinition("FA2A8DAB-1B04-456B-928A-0171CC1B7E14", DataDomain.System);

    public static readonly LantariaSystemGeneratedEventDefinition EthernetPortLink = new LantariaSystemGeneratedEventDefinition("8F5759C5-EC93-4C87-87FF-69E9081FC1E0", DataDomain.System);

    public static readonly LantariaSystemGeneratedEventDefinition RelayEnergizedStatus = new LantariaSystemGeneratedEventDefinition("4F0CACCA-1D1F-48FE-8700-8E45985CB3BD", DataDomain.System);

    public static readonly LantariaSystemGeneratedEventDefinition LogicalFunctionChanged = new LantariaSystemGeneratedEventDefinition("049E0393-F02B-4EF7-8564-094E37887D5E", DataDomain.System);

    public static readonly LantariaSystemGeneratedEventDefinition BitFailedEvent = new LantariaSystemGeneratedEventDefinition("0D8C4EB5-3AE6-499F-8B47-847D880A6BFD", DataDomain.System);

    public static readonly LantariaSystemGeneratedEventDefinition SeverityChanged = new LantariaSystemGeneratedEventDefinition("DC7A6109-8511-46DB-9B6E-6D75EFF2ED7E", DataDomain.System);

    public static readonly LantariaSystemGeneratedEventDefinition LedChanged = new LantariaSystemGeneratedEventDefinition("3CC84B2F-3DCB-405A-990A-2C9930A398F9", DataDomain.System);

    /// <summary>
    /// Incompatibility is the only System-domain definition given Warning explicitly.
    /// </summary>
    public static readonly LantariaSystemGeneratedEventDefinition Incompatibility = new LantariaSystemGeneratedEventDefinition("85B37594-6E1F-4B3A-9CE4-CF7693105E6C", DataDomain.System, LantariaEventLevel.Warning);

    public static readonly LantariaSystemGeneratedEventDefinition FwException = new LantariaSystemGeneratedEventDefinition("2E02022A-40C0-4837-98D7-EA20D69CA36F", DataDomain.System);

    public static readonly LantariaSystemGeneratedEventDefinition SensorBypass = new LantariaSystemGeneratedEventDefinition("846AED93-B0FA-4D6B-9C94-1A9355ECA546", DataDomain.System);

    public static readonly LantariaSystemGeneratedEventDefinition NetXPortLinkStatus = new LantariaSystemGeneratedEventDefinition("B44EFF64-B5C4-49C8-9EE6-2A16F182FD8B", DataDomain.System);

    public static readonly LantariaSystemGeneratedEventDefinition ProfisafeStatusChanged = new LantariaSystemGeneratedEventDefinition("8E3E15FC-864B-4CE9-8631-B5281C0C67F8", DataDomain.System);

    public static readonly LantariaSystemGeneratedEventDefinition UnPairing = new LantariaSystemGeneratedEventDefinition("840EEF89-4B23-4DDF-A7B7-CFC9448CCC36", DataDomain.System);

    /// <summary>
    /// The runtime runs this once, after all the field initializers above, and other threads
    /// touching the type wait until it finishes.
    /// </summary>
    static DmsEventDefinitionsProvider()
    {
        // ResourceManager(Type) looks for resources whose base name is the type's full name,
        // ch.AlraBex.Lantaria.Configuration.Dms.DmsEventDefinitionsProvider, in the type's
        // assembly, and it is registered under the string key. The constructor loads nothing, so a
        // missing resource set shows up only when a string is first requested, as a
        // MissingManifestResourceException.
        LantariaResourceHelper.RegisterResourceProvider("Lantaria.Dms.Proto.EventDefinitions", new ResourceManager(typeof(DmsEventDefinitionsProvider)));
    }

    /// <summary>
    /// The body is empty; a call only triggers the static constructor, and with it the field
    /// initializers, the first time, and later calls have no effect.
    /// </summary>
    internal static void Register()
    {
    }
}
