using System.Resources;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events.Definition;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.Vm600.Xmx
{
    /// <summary>
    /// Class that contains the definitions of the events on the XMC16
    /// </summary>
    public static class XmxEventDefinitionsProvider
    {
        /// <summary>
        /// Firmware started
        /// </summary>
        public static readonly LantariaSystemGeneratedEventDefinition FirmwareStarted;

        /// <summary>
        /// Card configured
        /// </summary>
        public static readonly LantariaSystemGeneratedEventDefinition CardConfigured;

        /// <summary>
        /// Card configuration failed
        /// </summary>
        public static readonly LantariaSystemGeneratedEventDefinition CardConfigurationFailed;

        /// <summary>
        /// Acquisition started
        /// </summary>
        public static readonly LantariaSystemGeneratedEventDefinition AcquisitionStarted;

        /// <summary>
        ///  Acquisition stopped
        /// </summary>
        public static readonly LantariaSystemGeneratedEventDefinition AcquisitionStopped;

        /// <summary>
        /// Ip address not accessible
        /// </summary>
        public static readonly LantariaSystemGeneratedEventDefinition IpAddressNotAccessible;

        /// <summary>
        /// Ip address accessible
        /// </summary>
        public static readonly LantariaSystemGeneratedEventDefinition IpAddressAccessible;

        /// <summary>
        /// Synchronized with Ntp server
        /// </summary>
        public static readonly LantariaSystemGeneratedEventDefinition SynchronizedWithNtpServer;

        /// <summary>
        /// Not synchronized with Ntp server
        /// </summary>
        public static readonly LantariaSystemGeneratedEventDefinition NotSynchronizedWithNtpServer;

        /// <summary>
        /// Paired
        /// </summary>
        public static readonly LantariaSystemGeneratedEventDefinition Paired;

        /// <summary>
        /// Not paired.
        /// </summary>
        public static readonly LantariaSystemGeneratedEventDefinition NotPaired;

        /// <summary>
        /// Fixed limit alarm.
        /// </summary>
        public static readonly LantariaSystemGeneratedEventDefinition FixedLimitAlarm;

        /// <summary>
        /// Constructor
        /// </summary>
        static XmxEventDefinitionsProvider()
        {
            // Each event is keyed by a fixed GUID string, so these identifiers must stay unchanged
            // or events already recorded will no longer match their definitions.
            FirmwareStarted = new LantariaSystemGeneratedEventDefinition("C4990AF9-6CBD-4871-AB73-953071CB20BC", DataDomain.System, LantariaEventLevel.Information);

            CardConfigured = new LantariaSystemGeneratedEventDefinition("9ce11e29-2988-4d6d-bf88-51e595c562d8", DataDomain.System, LantariaEventLevel.Information);

            // A failed configuration is raised at Low level, unlike the successful configuration,
            // which is Important.
            CardConfigurationFailed = new LantariaSystemGeneratedEventDefinition("f5c752cd-b425-43cf-8cdb-fe45b4e5d2a5", DataDomain.System, LantariaEventLevel.Information);

            AcquisitionStarted = new LantariaSystemGeneratedEventDefinition("89FBD84F-E556-4DAC-9F81-6D2CE0DC685E", DataDomain.System, LantariaEventLevel.Information);

            AcquisitionStopped = new LantariaSystemGeneratedEventDefinition("44A4E421-A302-40C7-BD3E-27C6203FAD55", DataDomain.System, LantariaEventLevel.Information);

            // Losing the IP address and losing NTP sync are the only events in this class raised
            // as warnings.
            IpAddressNotAccessible = new LantariaSystemGeneratedEventDefinition("A881BE61-F4C6-44C7-892A-D9EDC9448CDF", DataDomain.System, LantariaEventLevel.Warning);

            IpAddressAccessible = new LantariaSystemGeneratedEventDefinition("B5014224-406A-49D4-8137-9600A1594B62", DataDomain.System, LantariaEventLevel.Information);

            SynchronizedWithNtpServer = new LantariaSystemGeneratedEventDefinition("fa1d2616-0aa6-46ce-acf0-8fa2db85a2f6", DataDomain.System, LantariaEventLevel.Information);

            NotSynchronizedWithNtpServer = new LantariaSystemGeneratedEventDefinition("ddfb58c2-5272-4ef3-bfa6-80f66c0ff19a", DataDomain.System, LantariaEventLevel.Warning);

            Paired = new LantariaSystemGeneratedEventDefinition("f84d2438-febf-44e9-8762-43c028af6b3e", DataDomain.System, LantariaEventLevel.Information);

            NotPaired = new LantariaSystemGeneratedEventDefinition("9657da4c-aacd-4acf-a54f-856769a9bc10", DataDomain.System, LantariaEventLevel.Information);

            // This is the only event not tied to DataDomain.System; it passes the enum's default
            // value instead.
            FixedLimitAlarm = new LantariaSystemGeneratedEventDefinition("db43c64b-ea50-45c5-910b-2ea72ade78f3", default(DataDomain), LantariaEventLevel.Information);

            // The resource provider is registered after all definitions are built, so it happens
            // exactly once, when the class is first touched.
            LantariaResourceHelper.RegisterResourceProvider("{239E238D-9840-4A5C-A7E2-6892E3F41D16}", new ResourceManager(typeof(XmxEventDefinitionsProvider)));

        }

        /// <summary>
        /// Force the static constructor to be called
        /// </summary>
        internal static void Register() { }
    }
}
