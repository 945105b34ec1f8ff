/*
 * Declares a disposable service that returns analysis parameter items and entities of three kinds
 * (baseline, DC gap reference and slow roll) for a configuration node. It raises one change event
 * per kind, plus one when analysis parameter support changes.
 */
namespace ch.AlraBex.Lantaria.Client.Series
{
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
    using System;

    public interface IAnalysisParameterManager : IDisposable
    {
        event EventHandler<IAnalysisParameterManager, BaselineChangedEventArgs> BaselineItemChanged;
        event EventHandler<IAnalysisParameterManager, System.EventArgs> AnalysisParameterSupportChanged;
        event EventHandler<IAnalysisParameterManager, DcGapReferenceChangedEventArgs> DcGapReferenceItemChanged;
        event EventHandler<IAnalysisParameterManager, SlowRollChangedEventArgs> SlowRollItemChanged;

        IAnalysisParameterItem GetBaselineItem(IConfigurationNode configurationNode);

        IAnalysisParameterEntity GetBaselineEntity(IConfigurationNode configurationNode);

        IAnalysisParameterItem GetDcGapReferenceItem(IConfigurationNode configurationNode);

        IAnalysisParameterEntity GetDcGapReferenceEntity(IConfigurationNode configurationNode);

        IAnalysisParameterItem GetSlowRollItem(IConfigurationNode configurationNode);

        IAnalysisParameterEntity GetSlowRollEntity(IConfigurationNode configurationNode);

        /// <summary>
        /// A single setter takes an item of any of the three kinds, while each kind has its own
        /// pair of getters.
        /// </summary>
        void SetAnalysisParameterItem(IAnalysisParameterItem item);
    }
}
