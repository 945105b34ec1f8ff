using System.Diagnostics.CodeAnalysis;
using System.Resources;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events.Definition;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
  /// <summary>
  /// Holds all the Xmc related event definitions.
  /// </summary>
  /// <remarks>
  /// This provider holds a strong reference to its resource manager.
  /// It is possible to provide translations for event texts. At the moment however, this is only used internally and is not available to the user.
  /// </remarks>
  [SuppressMessage("ReSharper", "InconsistentNaming")]
  public static class XmcEventDefinitionsProvider
  {
    /// <summary>
    ///  Default event, used by device configuration Wizard. XMCv8 Firmware generates this event.
    /// </summary>
    /// <remarks>This event does not exist in the device!</remarks>
    public static readonly LantariaSystemGeneratedEventDefinition FirmwareStarted = new LantariaSystemGeneratedEventDefinition(Constants.MonitorFault, DataDomain.Device, LantariaEventLevel.Information);

    /// <summary>
    /// Event event happend after card configured. 
    /// </summary>
    public static readonly LantariaSystemGeneratedEventDefinition CardConfigured = new LantariaSystemGeneratedEventDefinition(Constants.CardConfigured, DataDomain.Device, LantariaEventLevel.Information);

    /// <summary>
    /// Event event happend after card configuration failed. 
    /// </summary>
    public static readonly LantariaSystemGeneratedEventDefinition CardConfigurationFailed = new LantariaSystemGeneratedEventDefinition(Constants.CardConfigurationFailed, DataDomain.Device, LantariaEventLevel.Error);

    /// <summary>
    /// PRIVATE EVENT. Event generated after device acquisition started. 
    /// It is used only in the Wizard.
    /// </summary>
    public static readonly LantariaSystemGeneratedEventDefinition AcquisitionStarted = new LantariaSystemGeneratedEventDefinition(Constants.AcquisitionStarted, DataDomain.Device, LantariaEventLevel.Information);

    /// <summary>
    /// PRIVATE EVENT. Event generated after device acquisition stopped. 
    /// It is used only in the Wizard.
    /// </summary>
    public static readonly LantariaSystemGeneratedEventDefinition AcquisitionStopped = new LantariaSystemGeneratedEventDefinition(Constants.AcquisitionStopped, DataDomain.Device, LantariaEventLevel.Information);

    /// <summary>
    /// Event generated when device IP address is not accessible. 
    /// </summary>
    public static readonly LantariaSystemGeneratedEventDefinition IpAddressNotAccessible = new LantariaSystemGeneratedEventDefinition(Constants.IpAddressNotAccessible, DataDomain.Device, LantariaEventLevel.Warning);

    /// <summary>
    /// Event generated when device IP address is accessible. 
    /// </summary>
    public static readonly LantariaSystemGeneratedEventDefinition IpAddressAccessible = new LantariaSystemGeneratedEventDefinition(Constants.IpAddressAccessible, DataDomain.Device, LantariaEventLevel.Information);

    /// <summary>
    /// PRIVATE EVENT. Event generated when device has been synchronized with NTP Server
    /// </summary>
    public static readonly LantariaSystemGeneratedEventDefinition SynchronizedWithNtpServer = new LantariaSystemGeneratedEventDefinition(Constants.SynchronizedWithNtpServer, DataDomain.Device, LantariaEventLevel.Information);

    /// <summary>
    /// PRIVATE EVENT. Event generated when device has been NOT synchronized with NTP Server
    /// </summary>
    public static readonly LantariaSystemGeneratedEventDefinition NotSynchronizedWithNtpServer = new LantariaSystemGeneratedEventDefinition(Constants.NotSynchronizedWithNtpServer, DataDomain.Device, LantariaEventLevel.Warning);

    /// <summary>
    /// PRIVATE EVENT. Event after device was paired.
    /// </summary>
    public static readonly LantariaSystemGeneratedEventDefinition Paired = new LantariaSystemGeneratedEventDefinition(Constants.DevicePaired, DataDomain.Device, LantariaEventLevel.Information);

    /// <summary>
    /// PRIVATE EVENT. Event after device was unpaired.
    /// </summary>
    public static readonly LantariaSystemGeneratedEventDefinition NotPaired = new LantariaSystemGeneratedEventDefinition(Constants.DeviceNotPaired, DataDomain.Device, LantariaEventLevel.Information);

    /// <summary>
    /// When any channel’s raw value is outside the Input fixed limits.
    /// </summary>
    public static readonly LantariaSystemGeneratedEventDefinition FixedLimitAlarm = new LantariaSystemGeneratedEventDefinition(Constants.FixedLimitAlarm, DataDomain.Machine, LantariaEventLevel.Error);

    /// <summary>
    /// Runs once, before the first access to any member of this class. It registers the event text
    /// resources under Constants.EventTextsProvider. Until then, event texts cannot be resolved
    /// through LantariaResourceHelper, which is why Register exists to trigger it early.
    /// </summary>
    static XmcEventDefinitionsProvider() {
      LantariaResourceHelper.RegisterResourceProvider(Constants.EventTextsProvider, new ResourceManager(typeof(XmcEventDefinitionsProvider)));
    }

    /// <summary>
    /// Forces the type loader to call static class constructor. Should be called during module initialization.
    /// </summary>
    internal static void Register() { }
  }
}
