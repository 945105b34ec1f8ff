using ch.AlraBex.Lantaria.Common.Configuration.Items.Events.Definition;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Events
{
    public static partial class EventDefinitionsProvider
    {
        public static readonly LantariaSystemGeneratedEventDefinition DeviceTimeChanged
            = new LantariaSystemGeneratedEventDefinition("CC8B6F52-AEAE-4828-9EFE-9633B624F26F", DataDomain.Device, LantariaEventLevel.Information);
    }
}
