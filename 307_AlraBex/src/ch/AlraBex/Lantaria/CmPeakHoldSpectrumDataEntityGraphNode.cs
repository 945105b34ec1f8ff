using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Cm;

namespace ch.AlraBex.Lantaria ;

/// <summary>
/// Represents a configuration data base node of a <see cref="CmPeakHoldSpectrumDataEntity"/> data.
/// </summary>
internal class CmPeakHoldSpectrumDataEntityGraphNode : SpectrumDataGraphNode<CmPeakHoldSpectrumDataEntity>
{
    #region Constants

    /// <summary>
    /// "Duration"
    /// </summary>
    public const string DURATION = "Duration";

    #endregion Constants

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="CmPeakHoldSpectrumDataEntityGraphNode"/> class.
    /// </summary>
    /// <param name="entity">The peak hold spectrum data.</param>
    public CmPeakHoldSpectrumDataEntityGraphNode(CmPeakHoldSpectrumDataEntity entity) :
        base(entity)
    {
    }

    #endregion Constructors

    #region Methods

    /// <inheritdoc />
    protected override void RegisterProperties()
    {
        // The duration is registered before the composite spectrum base properties.
        RegisterProperty(new DurationBindableProperty(this));

        base.RegisterProperties();
    }

    #endregion Methods

    #region Private Classes

    /// <summary>
    /// Represents a bindable property bound to the <see cref="CmPeakHoldSpectrumDataEntity.Duration"/>
    /// property of the data entity wrapped by the owner node.
    /// </summary>
    private class DurationBindableProperty : ConfiguratorGraphNodeBindableProperty<CmPeakHoldSpectrumDataEntity, Duration>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DurationBindableProperty"/> class.
        /// </summary>
        /// <param name="graphNode">The graph node owning the bindable property.</param>
        public DurationBindableProperty(BaseConfiguratorGraphNode<CmPeakHoldSpectrumDataEntity> graphNode) :
            base(graphNode, nameof(CmPeakHoldSpectrumDataEntity.Duration))
        {
        }

        /// <inheritdoc />
        protected override Duration GetValue(CmPeakHoldSpectrumDataEntity node)
        {
            return node.Duration;
        }

        /// <inheritdoc />
        protected override void SetValue(CmPeakHoldSpectrumDataEntity node, Duration value)
        {
            // The value is handed to the entity unchanged. Any range checking belongs to the
            // entity.
            node.Duration = value;
        }
    }

    #endregion Private Classes
}
