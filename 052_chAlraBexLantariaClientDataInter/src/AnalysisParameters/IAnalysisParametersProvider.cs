/*
 * Contract for reading, saving and deleting analysis parameter items by entity identifier, with an
 * event raised when an item changes.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.AnalysisParameters
{
    public interface IAnalysisParametersProvider : IProvider
    {
        event EventHandler<IAnalysisParametersProvider, EventArgs<AnalysisParameterItemChangedNotification>> AnalysisParameterItemChanged;

        /// <summary>
        /// Tells whether the source supports analysis parameters at all, so callers can check it
        /// before using the other members.
        /// </summary>
        bool AnalysisParametersSupported { get; }

        IEnumerable<IAnalysisParameterItem> GetAnalysisParameters(IEnumerable<AnalysisParameterEntityIdentifier> identifiers);

        void SaveAnalysisParameter(IAnalysisParameterItem item);

        void DeleteAnalysisParameter(IAnalysisParameterItem item);
    }
}
