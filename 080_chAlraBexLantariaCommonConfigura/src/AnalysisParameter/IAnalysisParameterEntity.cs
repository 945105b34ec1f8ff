using ch.AlraBex.Lantaria.UndoRedo;

namespace ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter
{
    /// <summary>
    /// Defines analysis parameter entities, such as unprocessed, scalar, vector or spectral entities.
    /// </summary>
    public interface IAnalysisParameterEntity
    {
        /// <summary>
        /// Gets the type of the analysis parameter entity.
        /// </summary>
        AnalysisParameterType Type { get; }

        /// <summary>
        /// Gets the analysis parameter entity identifier.
        /// </summary>
        AnalysisParameterEntityIdentifier Identifier { get; }

        /// <summary>
        /// Gets the definition of the analysis parameter entity.
        /// </summary>
        AnalysisParameterDefinition Definition { get; }

        /// <summary>
        /// Gets the configuration node.
        /// Note: nodes may be removed during analysis where these nodes are still active.
        /// Therefore, it is required to keep a reference to them for matching requirements 
        /// of analysis parameter item comparissons.
        /// </summary>
        IConfigurationNode ConfigurationNode { get; }
    }
}
