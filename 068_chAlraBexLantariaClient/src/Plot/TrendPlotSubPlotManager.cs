using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Client.Plot
{
   /// <summary>
   /// Supplies the series to add to or remove from trend plots, including one machinery series per
   /// machine train or machine that the plot's data series use.
   /// </summary>
   internal class TrendPlotSubPlotManager : ISubPlotManager
   {
      public Guid Id { get; } = new Guid("{B4B0C1F3-4FBA-401D-9805-0E0F74E2E28E}");

      public int Priority => 100; // Higher value = higher priority (ensures that this manager is active for trend plots)

      public bool CanManage(SeriesDocumentModel documentModel)
      {
         return documentModel is TrendPlotModel;
      }

      /// <summary>
      /// Returns only the machinery series whose node is no longer used by any kept data series.
      /// The result is lazy and is evaluated against the model's state at enumeration time.
      /// </summary>
      public IEnumerable<ISeries> GetAdditionalSeriesToRemove(SeriesDocumentModel seriesDocumentModel, IEnumerable<ISeries> seriesToRemove)
      {
         if (seriesDocumentModel is not TrendPlotModel trendPlotModel)
         {
            throw new ArgumentException("The provided series document model must be a " + nameof(TrendPlotModel), nameof(seriesDocumentModel));
         }

         // Grab 2D series which are left after the requested series to remove are removed (that is, the ones which will be kept)
         IEnumerable<IDataSeries> dataSeriesToKeep = trendPlotModel.DataSeries.Except(seriesToRemove.OfType<IDataSeries>());

         // Grab machinery nodes which are not used anymore (no series uses them) so machinery series can be removed as well
         var machineryIdsToRemove = seriesToRemove
            .OfType<IDataSeries>()
            .SelectMany(s => new IStateGroupOwner[] { s.MachineTrain, s.Machine }) // MachineNode -> MachineTrain or Machine
            .Where(mu => mu != null)
            .Distinct()
            .Except(dataSeriesToKeep.SelectMany(s => new IStateGroupOwner[] { s.MachineTrain, s.Machine })) // MachineNode -> MachineTrain or Machine
            .Select(m => m.Id);

         // Return all series which use one of the machinery nodes from above
         return trendPlotModel.Series.Where(s => s.DataIdentifier is MachineTrainSeriesDataIdentifier ms && machineryIdsToRemove.Contains(ms.Id));
      }

      /// <summary>
      /// Builds one identifier for each pair of entity and filter descriptor, then one machinery
      /// identifier per distinct node. For example, 2 data entities with 3 descriptors and 1
      /// machine give 6 + 1 identifiers.
      /// </summary>
      public IEnumerable<ISeriesDataIdentifier> GetSeriesIdentifiers(SeriesDocumentModel seriesDocumentModel, IEnumerable<ILantariaEntityIdentifier> entityIdentifiers)
      {
         if (seriesDocumentModel is not TrendPlotModel trendPlotModel)
         {
            throw new ArgumentException("The provided series document model must be a " + nameof(TrendPlotModel), nameof(seriesDocumentModel));
         }

         var seriesDataIdentifiers = new List<ISeriesDataIdentifier>();

         // Check for rotation speed dimension to determine if the include overall flag should be set
         bool includeOverallFilter = !Equals(trendPlotModel.BaseDimensionType, SeriesDimensionType.RotationSpeed);

         if (!SeriesDataFilterDescriptorFactoryManager.Instance.TryCreateFilterDescriptors(seriesDocumentModel.SplitModeDescriptor, includeOverallFilter, out IEnumerable<SeriesDataFilterDescriptors> filterDescriptors))
         {
            throw new NotSupportedException("Not supported split mode.");
         }

         seriesDataIdentifiers.AddRange(entityIdentifiers.OfType<ILantariaDataEntityIdentifier>()
            .SelectMany(de => filterDescriptors.Select(d => new DataEntitySeriesDataIdentifier(de.Id, de.SubId, d))));

         seriesDataIdentifiers.AddRange(entityIdentifiers.OfType<ILantariaStateEntityIdentifier>()
            .SelectMany(stateEntityIdentifier => filterDescriptors.Select(d => new Client.Series.SeriesDataIdentifiers.StateEntitySeriesDataIdentifier(stateEntityIdentifier.Id, d))));

         // Create machine series
         IEnumerable<IStateGroupOwner> machineryNodes = trendPlotModel.DataSeries.SelectMany(s => new IStateGroupOwner[] { s.MachineTrain, s.Machine })  // MachineNode -> MachineTrain and Machine
            .Where(mu => mu != null)
            .Distinct();
         seriesDataIdentifiers.AddRange(machineryNodes.Select(machineryNode => new MachineTrainSeriesDataIdentifier(machineryNode.Id)));

         return seriesDataIdentifiers;
      }

      /// <summary>
      /// Trend plots use the main data entity unchanged.
      /// </summary>
      public IDataEntity GetDataEntityToUse(IDataEntity mainDataEntity)
      {
         return mainDataEntity;
      }
   }
}
