using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events.Definition;
using ch.AlraBex.Lantaria.Resources;
using System.Resources;

namespace ch.AlraBex.Lantaria.Configuration.Dms;

public static class DmsEventDefinitionsProvider
{
    /// <summary>
    /// The four limit alarms are the only Dms-domain events and are raised at Warning level. The
    /// remaining events use the System domain and the default level, except Incompatibility.
    /// </summary>
    public static readonly LantariaSystemGeneratedEventDefinition FixedLimitAlarm = new LantariaSystemGeneratedEventDefinition("FixedLimitAlarm", DataDomain.Dms, LantariaEventLevel.Warning);

    public static readonly LantariaSystemGeneratedEventDefinition AmplitudeFixedLimitAlarm = new LantariaSystemGeneratedEventDefinition("AmplitudeFixedLimitAlarm", DataDomain.Dms, LantariaEventLevel.Warning);

    public static readonly LantariaSystemGeneratedEventDefinition PhaseFixedLimitAlarm = new LantariaSystemGeneratedEventDefinition("PhaseFixedLimitAlarm", DataDomain.Dms, LantariaEventLevel.Warning);

    public static readonly LantariaSystemGeneratedEventDefinition FrequencyFixedLimitAlarm = new LantariaSystemGeneratedEventDefinition("FrequencyFixedLimitAlarm", DataDomain.Dms, LantariaEventLevel.Warning);

    public static readonly LantariaSystemGeneratedEventDefinition OperatingModeChange = new LantariaSystemGeneratedEventDefinition("OperatingModeChange", DataDomain.System);

    public static readonly LantariaSystemGeneratedEventDefinition PtpSynch = new LantariaSystemGeneratedEventDefinition("PtpSynch", DataDomain.System);

    public static readonly LantariaSystemGeneratedEventDefinition PtpMaster = new LantariaSystemGeneratedEventDefinition("PtpMaster", DataDomain.System);

    public static readonly LantariaSystemGeneratedEventDefinition GlobalSynch = new LantariaSystemGeneratedEventDefinition("GlobalSynch", DataDomain.System);

    /// <summary>
    /// The field name and the event name differ here: the event is registered as
    /// "ConnectionChange", so lookups by name must use that string, not the field name.
    /// </summary>
    public static readonly LantariaSystemGeneratedEventDefinition ConnectionChangeOnXnpMainService = new LantariaSystemGeneratedEventDefinition("ConnectionChange", DataDomain.System);

    public static readonly LantariaSystemGeneratedEventDefinition MaximumConnections = new LantariaSystemGeneratedEventDefinition("MaximumConnections", DataDomain.System);

    public static readonly LantariaSystemGeneratedEventDefinition NewPairing = new LantariaSystemGeneratedEventDefinition("NewPairing", DataDomain.System);

    public static readonly LantariaSystemGeneratedEventDefinition ConfigurationChanged = new LantariaSystemGeneratedEventDefinition("ConfigurationChanged", DataDomain.System);

    public static readonly LantariaSystemGeneratedEventDefinition DsiStatusChanged = new LantariaSystemGeneratedEventDefinition("DsiStatusChanged", DataDomain.System);

    public static readonly LantariaSystemGeneratedEventDefinition SensorPowerSupply = new LantariaSystemGeneratedEventDefinition("SensorPowerSupply", DataDomain.System);

    public static readonly LantariaSystemGeneratedEventDefinition SensorOk = new LantariaSystemGeneratedEventDefinition("SensorOk", DataDomain.System);

    public static readonly LantariaSystemGeneratedEventDefinition EthernetPortLink = new LantariaSystemGeneratedEventDefinition("EthernetPortLink", DataDomain.System);

    public static readonly LantariaSystemGeneratedEventDefinition RelayEnergizedStatus = new LantariaSystemGeneratedEventDefinition("RelayEnergizedStatus", DataDomain.System);

    public static readonly LantariaSystemGeneratedEventDefinition LogicalFunctionChanged = new LantariaSystemGeneratedEventDefinition("LogicalFunctionChanged", DataDomain.System);

    public static readonly LantariaSystemGeneratedEventDefinition BitFailedEvent = new LantariaSystemGeneratedEventDefinition("BitFailedEvent", DataDomain.System);

    public static readonly LantariaSystemGeneratedEventDefinition SeverityChanged = new LantariaSystemGeneratedEventDefinition("SeverityChanged", DataDomain.System);

    public static readonly LantariaSystemGeneratedEventDefinition LedChanged = new LantariaSystemGeneratedEventDefinition("LedChanged", DataDomain.System);

    /// <summary>
    /// Incompatibility is the only System-domain event here that sets Warning level explicitly.
    /// </summary>
    public static readonly LantariaSystemGeneratedEventDefinition Incompatibility = new LantariaSystemGeneratedEventDefinition("Incompatibility", DataDomain.System, LantariaEventLevel.Warning);

    public static readonly LantariaSystemGeneratedEventDefinition FwException = new LantariaSystemGeneratedEventDefinition("FwException", DataDomain.System);

    public static readonly LantariaSystemGeneratedEventDefinition SensorBypass = new LantariaSystemGeneratedEventDefinition("SensorBypass", DataDomain.System);

    public static readonly LantariaSystemGeneratedEventDefinition NetXPortLinkStatus = new LantariaSystemGeneratedEventDefinition("NetXPortLinkStatus", DataDomain.System);

    public static readonly LantariaSystemGeneratedEventDefinition ProfisafeStatusChanged = new LantariaSystemGeneratedEventDefinition("ProfisafeStatusChanged", DataDomain.System);

    public static readonly LantariaSystemGeneratedEventDefinition UnPairing = new LantariaSystemGeneratedEventDefinition("UnPairing", DataDomain.System);

    /// <summary>
    /// Touching any member runs this static constructor first, so the description texts are
    /// registered before any definition here can be used. The constructor runs at most once per
    /// application domain.
    /// </summary>
    static DmsEventDefinitionsProvider()
    {
        // The ResourceManager is built from this type, so it looks up resources embedded under
        // this class's full name in this assembly. The provider key is a separate string and must
        // match whatever key the resource helper is later asked for.
        LantariaResourceHelper.RegisterResourceProvider("Lantaria.Dms.Proto.EventDefinitions", new ResourceManager(typeof(DmsEventDefinitionsProvider)));
    }

    /// <summary>
    /// The empty body exists so that calling it touches the type and triggers the static
    /// constructor, which registers the resource provider.
    /// </summary>
    internal static void Register()
    {
    }
}
