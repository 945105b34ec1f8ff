using System;

using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;

namespace ch.AlraBex.Lantaria.Server.Common;

/// <summary>
/// Represents an interface for managing analysis parameters.
/// </summary>
public interface IAnalysisParametersManager : IManager
{
    #region Events

    /// <summary>
    /// Occurs when an analysis parameter item is changed.
    /// </summary>
    event EventHandler<EventArgs<AnalysisParameterItemChangedNotification>> AnalysisParameterItemChanged;

    #endregion

    #region Public Methods

    /// <summary>
    /// Gets an array of analysis parameters based on the specified filters.
    /// </summary>
    /// <param name="types">An array of analysis parameter types.</param>
    /// <param name="configurationNodeIds">An array of configuration node IDs.</param>
    /// <param name="definitionIds">An array of definition IDs.</param>
    /// <returns>An array of analysis parameters.</returns>
    IAnalysisParameterItem[] GetAnalysisParameters(AnalysisParameterType[] types, Guid[] configurationNodeIds, Guid[] definitionIds);

    /// <summary>
    /// Saves an analysis parameter.
    /// </summary>
    /// <param name="item">The analysis parameter item to save.</param>
    void SaveAnalysisParameter(IAnalysisParameterItem item);

    /// <summary>
    /// Deletes an analysis parameter.
    /// </summary>
    /// <param name="item">The analysis parameter item to delete.</param>
    void DeleteAnalysisParameter(IAnalysisParameterItem item);

    /// <summary>
    /// Gets an analysis parameter entity based on the specified identifier.
    /// </summary>
    /// <param name="identifier">The analysis parameter entity identifier.</param>
    /// <returns>The analysis parameter entity.</returns>
    IAnalysisParameterEntity GetAnalysisParameterEntity(AnalysisParameterEntityIdentifier identifier);

    #endregion
}
