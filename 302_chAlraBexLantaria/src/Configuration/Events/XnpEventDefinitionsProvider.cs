/*
 * Declares three system-domain error event definitions and, in its static constructor, registers
 * this type's resource manager under the Xnp id range so their texts can be resolved; calling the
 * empty Register method forces that constructor to run.
 */
namespace ch.AlraBex.Lantaria.Configuration.Events;

using System.Resources;

using Common.Configuration;
using Common.Configuration.Items.Events;
using Common.Configuration.Items.Events.Definition;

using Resources;

using JetBrains.Annotations;

[UsedImplicitly]
public static class XnpEventDefinitionsProvider
{
    /// <summary>
    /// Each definition pairs a numeric id with a domain and level; this type uses ids 28, 29 and
    /// 30, so a new definition must not reuse them.
    /// </summary>
    public static readonly LantariaSystemGeneratedEventDefinition DataAcquisitionNotStartedFirmwareTooRecent =
        new(28, DataDomain.System, LantariaEventLevel.Error);

    public static readonly LantariaSystemGeneratedEventDefinition DataAcquisitionNotStartedFirmwareTooOld =
        new(29, DataDomain.System, LantariaEventLevel.Error);

    public static readonly LantariaSystemGeneratedEventDefinition DataAcquisitionNotStartedDifferentConfigurations =
        new(30, DataDomain.System, LantariaEventLevel.Error);

    static XnpEventDefinitionsProvider()
    {
        // The runtime runs this once, before the first use of any static member.
        LantariaResourceHelper.RegisterResourceProvider(LantariaIdRangeSource.Xnp, new ResourceManager(typeof(XnpEventDefinitionsProvider)));
    }

    /// <summary>
    /// This is necessary in order to trigger the static constructor, which will register the resource identifier prefix.
    /// </summary>
    internal static void Register()
    {
    }
}
