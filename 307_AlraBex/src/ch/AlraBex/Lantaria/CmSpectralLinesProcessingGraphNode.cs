using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Cm;

namespace ch.AlraBex.Lantaria ;

/// <summary>
/// Represents a configuration data base node of a <see cref="CmSpectralLinesProcessing"/> data.
/// </summary>
internal class CmSpectralLinesProcessingGraphNode : ConfigurationNodeGraphNode<CmSpectralLinesProcessing>
{
    #region Constants

    /// <summary>
    /// "IsDisabled"
    /// </summary>
    public const string IS_DISABLED = "IsDisabled";

    #endregion Constants

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="CmSpectralLinesProcessingGraphNode"/> class.
    /// </summary>
    /// <param name="processing">The processing.</param>
    public CmSpectralLinesProcessingGraphNode(CmSpectralLinesProcessing processing) :
        base(processing)
    {
    }

    #endregion Constructors

    #region Methods

    /// <inheritdoc />
    protected override void RegisterProperties()
    {
        // The enabled state is registered before the base properties.
        RegisterProperty(new IsDisabledBindableProperty(this));

        base.RegisterProperties();
    }

    /// <inheritdoc />
    protected override void RegisterDependencies()
    {
        // The base dependencies are registered first, and the entry below is added to them.
        base.RegisterDependencies();

        // Editing the line list refreshes the enabled extractions, because that set is derived
        // from the lines.
        RegisterDependency("LinesArrayList", "EnabledExtractions");
    }

    #endregion Methods

    #region Private Classes

    /// <summary>
    /// Represents a bindable property bound to the <see cref="CmSpectralLinesProcessing.IsDisabled"/>
    /// property of the data entity wrapped by the owner node.
    /// </summary>
    private class IsDisabledBindableProperty : ConfiguratorGraphNodeBindableProperty<CmSpectralLinesProcessing, bool>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IsDisabledBindableProperty"/> class.
        /// </summary>
        /// <param name="graphNode">The graph node owning the bindable property.</param>
        public IsDisabledBindableProperty(BaseConfiguratorGraphNode<CmSpectralLinesProcessing> graphNode) :
            base(graphNode, nameof(CmSpectralLinesProcessing.IsDisabled))
        {
        }

        /// <inheritdoc />
        protected override bool GetValue(CmSpectralLinesProcessing node)
        {
            return node.IsDisabled;
        }

        /// <inheritdoc />
        protected override void SetValue(CmSpectralLinesProcessing node, bool value)
        {
            // Only the entity flag is set here. Refreshing the extractions is driven by the line
            // list dependency, not by this flag.
            node.IsDisabled = value;
        }
    }

    #endregion Private Classes
}
