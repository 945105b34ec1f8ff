using System;

using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Common.Configuration.Items;

namespace ch.AlraBex.Lantaria.Server.Common;

/// <summary>
/// Reads, writes and deletes analysis parameter items, each found by type, configuration node ID
/// and definition ID. TryRead gives false and a null item when nothing matches, so callers check
/// the result, not the out value. Write returns the kind of change it made.
/// </summary>
public interface IAnalysisParametersReaderWriter
{
    #region Methods

    /// <summary>
    /// Attempts to read an analysis parameter .
    /// </summary>
    /// <param name="type">The analysis parameter type.</param>
    /// <param name="configurationNodeId">The configuration node ID.</param>
    /// <param name="definitionId">The definition ID.</param>
    /// <param name="analysisParameterItem">When this method returns, contains the analysis parameter item associated with the specified IDs;
    /// otherwise, <c>null</c>.</param>
    /// <returns>Returns <c>true</c> if the analysis parameter item was found; otherwise, <c>false</c>.</returns>
    bool TryRead(AnalysisParameterType type, Guid configurationNodeId, Guid definitionId, out IAnalysisParameterItem analysisParameterItem);

    /// <summary>
    /// Writes an analysis parameter.
    /// </summary>
    /// <param name="item">The analysis parameter item to write.</param>
    /// <returns>Returns the type of notification that occurred.</returns>
    LantariaItemNotificationType Write(IAnalysisParameterItem item);

    /// <summary>
    /// Deletes an analysis parameter.
    /// </summary>
    /// <param name="item">The analysis parameter item to delete.</param>
    void Delete(IAnalysisParameterItem item);
    #endregion
}
