using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.ObjectDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.OpcServer.Configuration;

/// <summary>
///     Represents a base definition of a node view 
/// </summary>
[Serializable]
public abstract class PublishedViewConfiguration : IDefinedObject
{
    #region Serialized properties

    /// <summary>
    /// Backing field for RootLevelName; persisted directly so an unset name stays empty in saved
    /// data instead of being written as the view name.
    /// </summary>
    private string _rootLevelName;
    #endregion

    /// <summary>
    /// Shared by both derived definitions, which chain it in so the three base properties are saved
    /// with every published view.
    /// </summary>
    public static readonly PersistedElementDefinition<PublishedViewConfiguration> PersistanceDefinition =
        new PersistedElementDefinition<PublishedViewConfiguration>("PublishedViewConfiguration",
            new ObjectDefinition<PublishedViewConfiguration, String>("RootLevelName",
                n => n._rootLevelName, (n, v) => n._rootLevelName = v, true),
            new ObjectDefinition<PublishedViewConfiguration, bool>("PublishView",
                n => n.PublishView, (n, v) => n.PublishView = v, true),
            new ObjectDefinition<PublishedViewConfiguration, bool>("PublishRootLevel",
                n => n.PublishRootLevel, (n, v) => n.PublishRootLevel = v, true));

    /// <summary>
    ///     Retrieves the view associated with the node view
    /// </summary>
    public abstract ConfigurationView View { get; }

    /// <summary>
    ///     Retrieves the persisted element definition of the object
    /// </summary>
    public virtual IElementDefinition ElementDefinition
    {
        get
        {
            return PersistanceDefinition;
        }
    }

    /// <summary>
    ///     Indicates if the view associated with the <see cref="PublishedViewConfiguration" /> shall be published or not
    /// </summary>
    public bool PublishView { get; set; }

    /// <summary>
    ///     Indicates if the root level of the Tree associated with the <see cref="View" /> shall be published or not
    /// </summary>
    public bool PublishRootLevel { get; set; }

    /// <summary>
    ///     Defines the name of the root level of the tree
    /// </summary>
    public string RootLevelName
    {
        get
        {
            // A null or empty stored name falls back to the view's own name, so the getter never
            // returns empty unless the view name is empty.
            if (!string.IsNullOrEmpty(_rootLevelName))
                return _rootLevelName;

            return View.Name;
        }
        set
        {
            _rootLevelName = value;
        }
    }

    /// <summary>
    ///     Initializes the view with the default values
    /// </summary>
    protected PublishedViewConfiguration()
    {
        PublishView = true;
        PublishRootLevel = true;
        // View is abstract and is called here before the derived constructor runs, so overrides
        // must not depend on derived instance state.
        RootLevelName = View.Name;
    }

    /// <summary>
    ///     Retrieves the value indicating if the node shall be published
    /// </summary>
    /// <param name="configurationNode">Node to be evaluated</param>        
    public virtual bool IsLevelPublished(IConfigurationNode configurationNode)
    {
        // Hidden nodes are excluded first, so no derived level flag can publish them.
        if (configurationNode.IsHidden(View))
            return false;

        // Direct waveform data entities are never published, even though they may also be data
        // entities.
        if (configurationNode is IDirectWaveformDataEntity)
            return false;

        // Data entities are always published; the configuration root only when PublishRootLevel is
        // set.
        return (configurationNode.Type.Is(global::ch.AlraBex.Lantaria.Common.Configuration.ConfigurationNodeTypeProvider.DataEntity)
                || (PublishRootLevel && configurationNode is LantariaConfiguration));
    }
}
