using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;

namespace ch.AlraBex.Lantaria.Client.DataHandling
{
    /// <summary>
    /// Defines the interface s for the data handling module to access analysis parameters.
    /// </summary>
    public interface IDataHandlingAnalysisParametersProvider
    {
        /// <summary>
        /// Occurs, when one or more analysis parameter are changed.
        /// </summary>
        event EventHandler<EventArgs<AnalysisParameterItemChangedNotification>> AnalysisParameterItemChanged;

        /// <summary>
        /// Occurs, when the analysis parameters support changed.
        /// </summary>
        event EventHandler AnalysisParameterSupportChanged;
        
        /// <summary>
        /// Indicates, if the analysis parameters are supported by the hosting system.
        /// </summary>
        bool AnalysisParametersSupported { get; }

        /// <summary>
        /// Gets an array of analysis parameters, if supported.
        /// </summary>
        /// <param name="identifiers">Enumerable object of analysis parameter item identifiers.</param>
        /// <returns>Returns an enumerable object of analysis parameter items.</returns>
        IEnumerable<IAnalysisParameterItem> GetAnalysisParameters(IEnumerable<AnalysisParameterEntityIdentifier> identifiers);

        /// <summary>
        /// Saves the analysis parameter, if supported.
        /// </summary>
        /// <param name="item">Anlysis parameter item to be saved.</param>
        void SaveAnalysisParameter(IAnalysisParameterItem item);

        /// <summary>
        /// Deletes the analysis parameter, if supported.
        /// </summary>
        /// <param name="item">Analysis parameter item to be deleted.</param>
        void DeleteAnalysisParameter(IAnalysisParameterItem item);
    }
}
