using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Cm;

namespace ch.AlraBex.Lantaria ;

/// <summary>
/// Represents a configuration data base node of a <see cref="CmPeakHoldProcessing"/> data.
/// </summary>
internal class CmPeakHoldProcessingGraphNode : ConfigurationNodeGraphNode<CmPeakHoldProcessing>
{
    #region Constants

    /// <summary>
    /// "IsDisabled"
    /// </summary>
    public const string IS_DISABLED = "IsDisabled";

    /// <summary>
    /// "PeakHoldInputSpectrum"
    /// </summary>
    public const string INPUT_SPECTRUM = "PeakHoldInputSpectrum";

    #endregion Constants

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="CmPeakHoldProcessingGraphNode"/> class.
    /// </summary>
    /// <param name="processing">The processing.</param>
    public CmPeakHoldProcessingGraphNode(CmPeakHoldProcessing processing) :
        base(processing)
    {
    }

    #endregion Constructors

    #region Methods

    /// <inheritdoc />
    protected override void RegisterProperties()
    {
        // The enabled state and the input spectrum are registered before the base properties.
        RegisterProperty(new IsDisabledBindableProperty(this));
        RegisterProperty(new PeakHoldInputSpectrumBindableProperty(this));

        base.RegisterProperties();
    }

    /// <inheritdoc />
    protected override void RegisterDependencies()
    {
        // The base dependencies are registered first, and the entry below is added to them.
        base.RegisterDependencies();

        // When the set of available input spectra changes, the selected input is refreshed so the
        // editor shows the choices that are currently valid.
        RegisterDependency("AvailableInputSpectrumDataEntities", nameof(CmPeakHoldProcessing.PeakHoldInputSpectrum));
    }

    #endregion Methods

    #region Private Classes

    /// <summary>
    /// Represents a bindable property bound to the <see cref="CmPeakHoldProcessing.IsDisabled"/>
    /// property of the data entity wrapped by the owner node.
    /// </summary>
    private class IsDisabledBindableProperty : ConfiguratorGraphNodeBindableProperty<CmPeakHoldProcessing, bool>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IsDisabledBindableProperty"/> class.
        /// </summary>
        /// <param name="graphNode">The graph node owning the bindable property.</param>
        public IsDisabledBindableProperty(BaseConfiguratorGraphNode<CmPeakHoldProcessing> graphNode) :
            base(graphNode, nameof(CmPeakHoldProcessing.IsDisabled))
        {
        }

        /// <inheritdoc />
        protected override bool GetValue(CmPeakHoldProcessing node)
        {
            return node.IsDisabled;
        }

        /// <inheritdoc />
        protected override void SetValue(CmPeakHoldProcessing node, bool value)
        {
            node.IsDisabled = value;
        }
    }

    /// <summary>
    /// Represents a bindable property bound to the <see cref="CmPeakHoldProcessing.PeakHoldInputSpectrum"/>
    /// property of the data entity wrapped by the owner node.
    /// </summary>
    private class PeakHoldInputSpectrumBindableProperty : ConfiguratorGraphNodeBindableProperty<CmPeakHoldProcessing, ISpectrumDataEntity>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PeakHoldInputSpectrumBindableProperty"/> class.
        /// </summary>
        /// <param name="graphNode">The graph node owning the bindable property.</param>
        public PeakHoldInputSpectrumBindableProperty(BaseConfiguratorGraphNode<CmPeakHoldProcessing> graphNode) :
            base(graphNode, nameof(CmPeakHoldProcessing.PeakHoldInputSpectrum))
        {
        }

        /// <inheritdoc />
        protected override ISpectrumDataEntity GetValue(CmPeakHoldProcessing node)
        {
            return node.PeakHoldInputSpectrum;
        }

        /// <inheritdoc />
        protected override void SetValue(CmPeakHoldProcessing node, ISpectrumDataEntity value)
        {
            // Whatever spectrum the editor supplies is assigned directly. Any checking against the
            // available inputs is left to the entity.
            node.PeakHoldInputSpectrum = value;
        }
    }

    #endregion Private Classes
}
