/*
 * Builds and prunes the series of correlation plots. The X entity is the one stored on the
 * CorrelationPlotModel, or the first data entity if none is stored. For each filter descriptor,
 * that entity yields an X series, and every other data entity yields a Y series plus a correlation
 * series pairing it with X. On removal, it gathers the entity ids referenced by the removed
 * correlation-type series and returns the other model series of the three correlation kinds built
 * over those ids.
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
    public class CorrelationSubPlotManager : ISubPlotManager
    {
        #region Constructors

        public CorrelationSubPlotManager()
        {
            Priority = 100;
            Id = new Guid("18E0DB2C-F95D-45EC-AD18-5CC643D4EB25");
        }

        #endregion Constructors

        #region Interfaces

        #region ISubPlotManager

        public int Priority { get; }

        public Guid Id { get; }

        public bool CanManage(SeriesDocumentModel documentModel)
        {
            // Only CorrelationPlotModel documents are handled, which is what the cast in
            // GetSeriesIdentifiers relies on.
            return documentModel is CorrelationPlotModel;
        }

        /// <summary>
        /// Ids are gathered first, then each id is expanded into its matching series. Removing only
        /// the Y series for entity B also returns the correlation series pairing X with B, and
        /// Distinct and Except leave out anything already being removed.
        /// </summary>
        public IEnumerable<ISeries> GetAdditionalSeriesToRemove(SeriesDocumentModel seriesDocumentModel, IEnumerable<ISeries> seriesToRemove)
        {
            var result = new List<ISeries>();
            var dataEntityIdsToRemove = GetDataEntityIdsToRemove(seriesToRemove);
            foreach (var dataEntityId in dataEntityIdsToRemove)
            {
                result.AddRange(GetSeriesToRemoveForDataEntityId(seriesDocumentModel, dataEntityId));
            }
            return result.Distinct()
                .Except(seriesToRemove)
                .ToArray();
        }

        public IEnumerable<ISeriesDataIdentifier> GetSeriesIdentifiers(SeriesDocumentModel seriesDocumentModel, IEnumerable<ILantariaEntityIdentifier> entityIdentifiers)
        {
            var identifiers = new List<ISeriesDataIdentifier>();
            // This check guards the cast below, so a non-correlation model throws
            // ArgumentException instead of InvalidCastException.
            if (!CanManage(seriesDocumentModel))
            {
                throw new ArgumentException("Invalid splitter manager", nameof(seriesDocumentModel));
            }
            var xSeriesDataIdentifierId = ((CorrelationPlotModel)seriesDocumentModel).XSeriesDataIdentifierId;
            // With no stored X id, the first data entity becomes X. If there is no data entity at
            // all, both loops below find nothing and an empty list is returned. If a stored id
            // matches none of the given entities, no X series is built and every entity becomes a
            // Y paired with that stored id.
            if (xSeriesDataIdentifierId == Guid.Empty)
            {
                var firstEntity = entityIdentifiers.OfType<ILantariaDataEntityIdentifier>()
                                                  .FirstOrDefault();
                if (firstEntity != null)
                {
                    xSeriesDataIdentifierId = firstEntity.Id;
                }
            }
            if (!SeriesDataFilterDescriptorFactoryManager.Instance.TryCreateFilterDescriptors(seriesDocumentModel.SplitModeDescriptor, true, out var filterDescriptors))
            {
                throw new NotSupportedException("Invalid split mode");
            }
            // Each entity whose Id equals the X id yields one X identifier per filter descriptor.
            foreach (var xEntityIdentifier in entityIdentifiers.OfType<ILantariaDataEntityIdentifier>()
                                                          .Where(i => i.Id == xSeriesDataIdentifierId))
            {
                foreach (var filterDescriptor in filterDescriptors)
                {
                    identifiers.Add(new XCorrelationSeriesDataIdentifier(xEntityIdentifier.Id, filterDescriptor));
                }
            }
            // Example: entities A (X), B and C with 2 filter descriptors give 2 X identifiers,
            // then 4 Y and 4 correlation identifiers, 10 in all.
            foreach (var yEntityIdentifier in entityIdentifiers.OfType<ILantariaDataEntityIdentifier>()
                          .Where(i => i.Id != xSeriesDataIdentifierId))
            {
                foreach (var filterDescriptor in filterDescriptors)
                {
                    identifiers.Add(new YCorrelationSeriesDataIdentifier(yEntityIdentifier.Id, filterDescriptor));
                    identifiers.Add(new CorrelationSeriesDataIdentifier(xSeriesDataIdentifierId, yEntityIdentifier.Id, filterDescriptor));
                }
            }

            // The list is filled eagerly, so the result no longer depends on later enumeration of
            // entityIdentifiers.
            return identifiers;
        }

        public IDataEntity GetDataEntityToUse(IDataEntity mainDataEntity)
        {
            return mainDataEntity;
        }

        #endregion ISubPlotManager

        #endregion Interfaces

        #region Methods

        /// <summary>
        /// Takes the Y id from correlation identifiers and the single Id from X and Y identifiers.
        /// The X side of a removed correlation series is never collected, so removing a correlation
        /// series alone does not remove the X series. ToArray fixes the ids before the caller loops
        /// over them.
        /// </summary>
        private static IEnumerable<Guid> GetDataEntityIdsToRemove(IEnumerable<ISeries> seriesToRemove)
        {
            var seriesDataIdentifiers = seriesToRemove.Select(s => s.DataIdentifier);
            return seriesDataIdentifiers.OfType<CorrelationSeriesDataIdentifier>().Select(i => i.YId)
                                        .Union(seriesDataIdentifiers.OfType<XCorrelationSeriesDataIdentifier>().Select(i => i.Id))
                                        .Union(seriesDataIdentifiers.OfType<YCorrelationSeriesDataIdentifier>().Select(i => i.Id))
                                        .Distinct()
                                        .ToArray();
        }

        /// <summary>
        /// X and Y series match on their single Id, while correlation series match when their Ids
        /// contain the entity. As a result, removing the X entity pulls in every correlation series
        /// paired with it.
        /// </summary>
        private static IEnumerable<ISeries> GetSeriesToRemoveForDataEntityId(SeriesDocumentModel seriesDocumentModel, Guid dataEntityId)
        {
            // remove all series calculated over this data entity.
            var xDataSerieToRemove = seriesDocumentModel.Series
                                                        .Where(s => s.DataIdentifier is XCorrelationSeriesDataIdentifier && ((XCorrelationSeriesDataIdentifier)(s.DataIdentifier)).Id == dataEntityId);
            var yDataSerieToRemove = seriesDocumentModel.Series
                                                        .Where(s => s.DataIdentifier is YCorrelationSeriesDataIdentifier && ((YCorrelationSeriesDataIdentifier)(s.DataIdentifier)).Id == dataEntityId);
            var correlationDataSerieToRemove = seriesDocumentModel.Series
                                                                  .Where(s => s.DataIdentifier is CorrelationSeriesDataIdentifier && ((CorrelationSeriesDataIdentifier)(s.DataIdentifier)).Ids.Contains(dataEntityId));

            // Union removes series matched by more than one query. The result is evaluated lazily
            // when the caller's AddRange enumerates it.
            return xDataSerieToRemove.Union(yDataSerieToRemove).Union(correlationDataSerieToRemove);
        }

        #endregion Methods
    }
}
