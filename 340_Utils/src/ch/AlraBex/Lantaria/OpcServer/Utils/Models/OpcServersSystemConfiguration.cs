/*
 * Holds a company name and a list of per-server configurations, and registers how both are
 * persisted. The static constructor defines one string property and one collection property. The
 * collection's add and remove delegates work directly on the Servers list. New instances begin
 * with a company name from CommonStrings and an empty server list.
 */
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.ObjectDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.OpcServer.Utils.Models;

public class OpcServersSystemConfiguration : IDefinedObject, IDefinitionCapableObject
{
    public IElementDefinition ElementDefinition => PersistanceDefinition;

    #region Company Name
    public string CompanyName { get; set; }
    #endregion Company Name
    #region Servers List
    /// <summary>
    /// Initialized so that the collection's add delegate always has a list to add to, even on a
    /// freshly created instance.
    /// </summary>
    public LantariaObservableCollection<OpcServerSystemConfiguration> Servers { get; set; } = new();
    #endregion Servers List

    /// <summary>
    /// Loading goes through the definition's factory, which calls this constructor. The default
    /// name is therefore set first and is then replaced by a stored value if one is set.
    /// </summary>
    public OpcServersSystemConfiguration() => CompanyName = CommonStrings.VMCompanyLegalName;

    #region persistance definition

    public static readonly PersistedElementDefinition<OpcServersSystemConfiguration> PersistanceDefinition;

    static OpcServersSystemConfiguration()
    {
        const string defaultsystemconfigduration = "OpcServersConfiguration";
        // These keys are fixed literals, unlike the nameof keys in the per-server definition, so
        // renaming the properties does not change the stored keys.
        const string companyName = "Company Name";
        const string serversListName = "Servers List";

        PersistanceDefinition = new PersistedElementDefinition<OpcServersSystemConfiguration>(
            defaultsystemconfigduration,
            new ObjectDefinition.PropertyDefinition.IPropertyDefinition<OpcServersSystemConfiguration>[]
            {
                new ObjectDefinition<OpcServersSystemConfiguration, string>(companyName,
                    n => n.CompanyName, (n, v) => n.CompanyName = v, true),
                new CollectionDefinition<OpcServersSystemConfiguration, OpcServerSystemConfiguration>(serversListName,
                    n => n.Servers, (n, v) => n.Servers.Add(v), (n, v) => n.Servers.Remove(v), true)
            },
            () => new OpcServersSystemConfiguration());

    }
    #endregion
}
