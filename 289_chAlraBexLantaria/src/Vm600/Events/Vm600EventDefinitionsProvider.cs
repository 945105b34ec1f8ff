/*
 * Creates the VM600 relay-energized event definition at Error level in the machine data domain.
 * The same static constructor registers a resource manager for the system-generated events group,
 * so resource lookups for that group have a provider.
 */
using System.Resources;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events.Definition;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.Vm600.Events
{
  public static class Vm600EventDefinitionsProvider
  {
    public static readonly LantariaSystemGeneratedEventDefinition RelayEnergizedStatus;

    /// <summary>
    /// Reading this const does not run the static constructor, because the compiler inlines the
    /// value; calling Register does run it.
    /// </summary>
    public const string RelayEnergizedStatusKey = LantariaResourceIdStorage.ElementNames._Vm600ResourceIDs_RelayEnergizedOn;

    static Vm600EventDefinitionsProvider()
    {
      RelayEnergizedStatus = new LantariaSystemGeneratedEventDefinition(
        id: "68a6c8b5-4ade-403a-a267-c0c385c9c2e8",
        dataDomain: DataDomain.Machine,
        level: LantariaEventLevel.Error);

      LantariaResourceHelper.RegisterResourceProvider(
        type: LantariaResourceIdGroupStorage.SystemGeneratedEventsGroup,
        provider: new ResourceManager(resourceSource: typeof(Mpc4g2EventDefinitionsProvider)));
    }

    /// <summary>
    /// This method makes sure the class constructor is run.
    /// </summary>
    internal static void Register()
      {
        }
  }
}
