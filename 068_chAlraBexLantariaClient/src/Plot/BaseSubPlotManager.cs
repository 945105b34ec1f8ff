/*
 * A sub-plot manager that accepts every series document model and builds series identifiers by
 * pairing each data entity with each filter descriptor that the model's split mode produces. On
 * removal, it finds the other series in the model built over any removed entity and returns them,
 * leaving out series already being removed. The data entity passes through unchanged.
 */
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class BaseSubPlotManager : ISubPlotManager
    {
        #region Constructors

        /// <summary>
        /// Priority and Id are constants, so every instance of this manager reports the same
        /// values.
        /// </summary>
        public BaseSubPlotManager()
        {
            Priority = 10;
            Id = new Guid("059B4F97-C34D-4297-9473-6AC1BCC3B3C5");
        }

        #endregion Constructors

        #region Interfaces

        #region ISubPlotManager

        public int Priority { get; }

        public Guid Id { get; }

        public bool CanManage(SeriesDocumentModel documentModel)
        {
            // Returns true for every model, so this manager never rejects a document.
            return true;
        }

        public IEnumerable<ISeries> GetAdditionalSeriesToRemove(SeriesDocumentModel seriesDocumentModel, IEnumerable<ISeries> seriesToRemove)
        {
            var list = new List<ISeries>();
            // Only removed series with a DataEntitySeriesDataIdentifier contribute an id. Each id
            // is tested against the Ids collection of every model series, so a series built over
            // several entities is pulled in if any one of them is removed. For example, removing
            // the series for entity A also returns a model series whose Ids are A and B.
            foreach (var dataEntityId in seriesToRemove
                .Select(s => s.DataIdentifier)
                .OfType<DataEntitySeriesDataIdentifier>()
                .Select(i => i.Id))
            {
                list.AddRange(seriesDocumentModel.Series.Where(s => s.DataIdentifier is DataEntitySeriesDataIdentifier && ((DataEntitySeriesDataIdentifier)s.DataIdentifier).Ids.Contains(dataEntityId)));
            }
            // Distinct drops series found through more than one removed id, and Except drops those
            // the caller is already removing, so only the extra series remain.
            var seriesToAddInBackground = list.Distinct()
                .Except(seriesToRemove)
                .ToArray();
            return seriesToAddInBackground;
        }

        public IEnumerable<ISeriesDataIdentifier> GetSeriesIdentifiers(SeriesDocumentModel seriesDocumentModel, IEnumerable<ILantariaEntityIdentifier> entityIdentifiers)
        {
            // A split mode that cannot produce filter descriptors ends the call with
            // NotSupportedException before any identifier is built.
            if (!SeriesDataFilterDescriptorFactoryManager.Instance.TryCreateFilterDescriptors(seriesDocumentModel.SplitModeDescriptor, true, out var filterDescriptors))
            {
                throw new NotSupportedException("Invalid split mode");
            }
            // Builds the cross product of entities and descriptors: 2 data entities and 3 filter
            // descriptors give 6 identifiers, each carrying the entity's Id, its SubId and one
            // descriptor. Identifiers that are not data-entity identifiers are skipped. The query
            // is deferred, so entityIdentifiers is enumerated only when the caller iterates the
            // result.
            return entityIdentifiers.OfType<ILantariaDataEntityIdentifier>()
                                          .SelectMany(de => filterDescriptors.Select(d => new DataEntitySeriesDataIdentifier(de.Id, de.SubId, d)));
        }

        public IDataEntity GetDataEntityToUse(IDataEntity mainDataEntity)
        {
            return mainDataEntity;
        }

        #endregion ISubPlotManager

        #endregion Interfaces
    }
}
