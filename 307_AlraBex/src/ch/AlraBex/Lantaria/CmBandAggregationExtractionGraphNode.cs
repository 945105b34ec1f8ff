using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Cm;

namespace ch.AlraBex.Lantaria ;

/// <summary>
/// Represents a configuration data base node of a <see cref="CmBandAggregationExtraction"/> data.
/// </summary>
internal class CmBandAggregationExtractionGraphNode : ConfigurationNodeGraphNode<CmBandAggregationExtraction>
{
    #region Constants

    /// <summary>
    /// "IsDisabled"
    /// </summary>
    public const string IS_DISABLED = "IsDisabled";

    /// <summary>
    /// "Function"
    /// </summary>
    public const string FUNCTION = "Function";

    /// <summary>
    /// "Band"
    /// </summary>
    public const string BAND = "Band";

    #endregion Constants

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="CmBandAggregationExtractionGraphNode"/> class.
    /// </summary>
    /// <param name="extraction">The extraction.</param>
    public CmBandAggregationExtractionGraphNode(CmBandAggregationExtraction extraction) : base(extraction)
    {
    }

    #endregion Constructors

    #region Delegates

    /// <summary>
    /// Handles a change of the <see cref="CmSpectrumFunction"/> of the extraction.
    /// </summary>
    /// <param name="oldFunction">The old function.</param>
    /// <param name="newFunction">The new function.</param>
    public delegate void SpectrumFunctionChangedHandler(CmSpectrumFunction oldFunction, CmSpectrumFunction newFunction);

    #endregion Delegates

    #region Events

    /// <summary>
    /// Occurs when the <see cref="CmSpectrumFunction"/> of the extraction changed.
    /// </summary>
    public event SpectrumFunctionChangedHandler? SpectrumFunctionChanged;

    #endregion Events

    #region Methods

    /// <inheritdoc />
    protected override void RegisterProperties()
    {
        // The function property is given this node's forwarding method, so function edits made
        // through the property reach subscribers of the public event.
        RegisterProperty(new FunctionBindableProperty(this, OnSpectrumFunctionChanged));
        RegisterProperty(new IsDisabledBindableProperty(this));
        RegisterProperty(new BandBindableProperty(this));

        base.RegisterProperties();
    }

    /// <inheritdoc />
    protected override void RegisterDependencies()
    {
        base.RegisterDependencies();

        // Changing the function refreshes the aggregation types, because the types on offer are
        // re-read from the extraction.
        RegisterDependency(nameof(CmBandAggregationExtraction.Function), "AggregationTypes");
    }

    /// <summary>
    /// Called when the <see cref="CmSpectrumFunction"/> of the extraction changed.
    /// </summary>
    /// <param name="oldFunction">The old function.</param>
    /// <param name="newFunction">The new function.</param>
    private void OnSpectrumFunctionChanged(CmSpectrumFunction oldFunction, CmSpectrumFunction newFunction)
    {
        // When there are no subscribers this call does nothing.
        SpectrumFunctionChanged?.Invoke(oldFunction, newFunction);
    }

    #endregion Methods

    #region Private Classes

    /// <summary>
    /// Represents a bindable property bound to the <see cref="CmBandAggregationExtraction.Function"/> property of the
    /// data entity wrapped by the owner node.
    /// </summary>
    private class FunctionBindableProperty : ConfiguratorGraphNodeBindableProperty<CmBandAggregationExtraction, CmSpectrumFunction>
    {
        #region Events

        /// <summary>
        /// Occurs when the function of the extraction changed.
        /// </summary>
        private event SpectrumFunctionChangedHandler SpectrumFunctionChanged;

        #endregion Events

        /// <summary>
        /// Initializes a new instance of the <see cref="FunctionBindableProperty"/> class.
        /// </summary>
        /// <param name="graphNode">The graph node owning the bindable property.</param>
        /// <param name="spectrumFunctionChanged">
        /// The method which should be invoked when the <see cref="CmSpectrumFunction"/> of the extraction changed.
        /// </param>
        public FunctionBindableProperty(BaseConfiguratorGraphNode<CmBandAggregationExtraction> graphNode, SpectrumFunctionChangedHandler spectrumFunctionChanged) :
            base(graphNode, nameof(CmBandAggregationExtraction.Function))
        {
            // The handler is fixed once, at construction. It is never null here because the owner
            // node always passes its own method.
            SpectrumFunctionChanged = spectrumFunctionChanged;
        }

        /// <inheritdoc />
        protected override CmSpectrumFunction GetValue(CmBandAggregationExtraction node)
        {
            return node.Function;
        }

        /// <inheritdoc />
        protected override void SetValue(CmBandAggregationExtraction node, CmSpectrumFunction value)
        {
            // The old function is captured before the assignment so the handler receives both the
            // prior value and the new one.
            var oldFunction = node.Function;
            node.Function = value;

            // The handler is raised after the entity has already been updated. It is raised on
            // every set, even when the new value equals the old one.
            SpectrumFunctionChanged?.Invoke(oldFunction, value);
        }
    }

    /// <summary>
    /// Represents a bindable property bound to the <see cref="CmBandAggregationExtraction.IsDisabled"/> property of
    /// the data entity wrapped by the owner node.
    /// </summary>
    private class IsDisabledBindableProperty : ConfiguratorGraphNodeBindableProperty<CmBandAggregationExtraction, bool>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IsDisabledBindableProperty"/> class.
        /// </summary>
        /// <param name="graphNode">The graph node owning the bindable property.</param>
        public IsDisabledBindableProperty(BaseConfiguratorGraphNode<CmBandAggregationExtraction> graphNode) :
            base(graphNode, nameof(CmBandAggregationExtraction.IsDisabled))
        {
        }

        /// <inheritdoc />
        protected override bool GetValue(CmBandAggregationExtraction node)
        {
            return node.IsDisabled;
        }

        /// <inheritdoc />
        protected override void SetValue(CmBandAggregationExtraction node, bool value)
        {
            node.IsDisabled = value;
        }
    }

    /// <summary>
    /// Represents a bindable property bound to the <see cref="CmBandAggregationExtraction.Band"/> property of the
    /// data entity wrapped by the owner node.
    /// </summary>
    private class BandBindableProperty : ConfiguratorGraphNodeBindableProperty<CmBandAggregationExtraction, CmBand>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BandBindableProperty"/> class.
        /// </summary>
        /// <param name="graphNode">The graph node owning the bindable property.</param>
        public BandBindableProperty(BaseConfiguratorGraphNode<CmBandAggregationExtraction> graphNode) :
            base(graphNode, nameof(CmBandAggregationExtraction.Band))
        {
        }

        /// <inheritdoc />
        protected override CmBand GetValue(CmBandAggregationExtraction node)
        {
            return node.Band;
        }

        /// <inheritdoc />
        protected override void SetValue(CmBandAggregationExtraction node, CmBand value)
        {
            node.Band = value;
        }
    }

    #endregion Private Classes
}
