using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataRepository
{
    /// <summary>
    /// Defines the way to read <see cref="IAnalysisParameterItem"/>
    /// in the <see cref="IDataRepository"/>.
    /// </summary>
    public interface IAnalysisParametersReader
    {
        /// <summary>
        /// Looks up one analysis parameter item by its type, configuration node and definition.
        /// Returns false when no item matches; the out value is then not meant to be used.
        /// </summary>
        bool TryRead(AnalysisParameterType type, Guid configurationNodeId, Guid definitionId, out IAnalysisParameterItem analysisParameterItem);

        /// <summary>
        /// Read all analysis parameters items for a configuration node.
        /// </summary>
        /// <param name="configurationNodeId">The configuration node for which we want to read the analysis parameters item.</param>

        IEnumerable<IAnalysisParameterItem> Read(Guid configurationNodeId);

        /// <summary>
        /// Read all analysis parameters items of a given type.
        /// </summary>
        IEnumerable<IAnalysisParameterItem> ReadAll(AnalysisParameterType analysisParameterType);
    }
}
