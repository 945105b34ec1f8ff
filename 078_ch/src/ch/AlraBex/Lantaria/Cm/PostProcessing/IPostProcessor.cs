/*
 * Declares a disposable post-processing step that exposes an output count, a sort index and its
 * treated entities, and processes data items for one timestamp.
 */
namespace ch.AlraBex.Lantaria.Cm.PostProcessing
{
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
    using System;
    using System.Collections.Generic;

    internal interface IPostProcessor : IDisposable
    {
        int OutputCount { get; }
        int SortIndex { get; }
        IEnumerable<IDataEntity> TreatedEntities { get; }
        /// <summary>
        /// Returns void, so any results must go into the caller-supplied outputDataItems list;
        /// inputs arrive keyed by entity identifier.
        /// </summary>
        void PerformProcessing(DateTime timeStamp, IDictionary<ILantariaDataEntityIdentifier, ILantariaDataItem> availableDataItems, List<ILantariaDataItem> outputDataItems);
    }
}
