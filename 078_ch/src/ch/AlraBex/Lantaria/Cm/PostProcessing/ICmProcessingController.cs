/*
 * Contract each processing controller fulfils for the block post-processing: an output capacity
 * hint, an ascending run order, the entities whose sources must be synchronized, and a processing
 * call per time slot.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Cm.PostProcessing
{
    internal interface ICmProcessingController : IDisposable
    {
        int OutputCount { get; }
        int SortIndex { get; }
        IEnumerable<IDataEntity> TreatedEntities { get; }
        void PerformProcessing(DateTime timeStamp, IDictionary<ILantariaDataEntityIdentifier, ILantariaDataItem> availableDataItems, List<ILantariaDataItem> outputDataItems);
    }
}
