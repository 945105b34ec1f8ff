/*
 * Exports repository data in bounded packages for a copy job. The constructor groups the data
 * entities chosen by the copy definition, for the active configuration and each active gateway
 * configuration, by file content identifier and then by configuration identifier. When no reader
 * is open, Export takes the first pending group, builds a time-range filter for it, opens a reader
 * and removes the group from the pending map; otherwise it continues the open reader. Callers loop
 * on CanExport and Export, a package flagged last closes the reader, and Dispose releases a reader
 * left open.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.PrioritizationConstraint;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.DataManagement.Hd.Copy.HdExporter
{
    public class HdDataExporter : IHdExporter, IDisposable
    {
        #region Fields

        /// <summary>
        /// Maximum items per package: groups whose first entity is not dynamic use the larger size,
        /// dynamic ones the smaller size.
        /// </summary>
        private const int STATIC_DATA_PACKET_SIZE = 5000;
        private const int DYNAMIC_DATA_PACKET_SIZE = 1000;

        private readonly IHdDataRepository m_Repository;
        private readonly CopyDataManagementJobOptions m_CopyOptions;
        private readonly TimeRange m_CopyTimeRange;

        /// <summary>
        /// Content and configuration of the group the open reader serves; every package built from
        /// that reader is stamped with them.
        /// </summary>
        private DataRepositoryContentIdentifier m_CurrentContent;
        private LantariaConfigurationIdentifier m_CurrentConfigurationIdentifier;

        private int m_PacketSizeToUse;

        /// <summary>
        /// Non-null while a group is being read, which makes Export continue that group instead of
        /// starting the next one.
        /// </summary>
        private ILantariaDataReader m_DataReader;

        #endregion

        #region Properties

        /// <summary>
        /// Number of distinct content identifiers found at construction; it is not reduced as
        /// groups are exported.
        /// </summary>
        public int DataTypesToExportCount
        {
            get;
        }

        #endregion

        #region Constructor

        public HdDataExporter(IHdDataRepository repository, CopyDataManagementJobOptions copyOptions, TimeRange copyTimeRange)
        {
            this.m_Repository = repository ?? throw new ArgumentNullException("repository");
            this.m_CopyOptions = copyOptions ?? throw new ArgumentNullException("copyOptions");
            this.m_CopyTimeRange = copyTimeRange ?? throw new ArgumentNullException("copyTimeRange");

            var configuration = repository.ConfigurationAccess.GetReader().GetActiveConfiguration();

            if (configuration == null)
            {
                throw new InvalidOperationException("The configuration can not be empty!");
            }

            var configurationIdentifier = repository.GeneralInformationsAccess.ConfigurationIdentifier;

            /*** Define the data types to import ***/
            var dataTypesToImport = repository.DataAccess.DataFilesDefinitions
                .OrderBy(d => d.PackageIdentifier.Name)
                .ThenBy(d => d.DataType.ToLocalizedString()).ToList();

            // The main configuration is added before the gateway configurations, so within each
            // content identifier its group is inserted first.
            this.AddEntitiesForConfiguration(copyOptions, dataTypesToImport, configuration, configurationIdentifier);

            foreach (var gatewayConfiguration in repository.ConfigurationAccess.GetReader().GetGatewayActiveConfigurations())
            {
                this.AddEntitiesForConfiguration(copyOptions, dataTypesToImport, gatewayConfiguration.Configuration, gatewayConfiguration.Identifier);
            }

            DataTypesToExportCount = m_DataEntitiesByIdentifier.Count;
        }

        #endregion

        #region Methodes

        /// <summary>
        /// Export must only be called while this holds, because starting a group on an empty map
        /// makes First throw InvalidOperationException.
        /// </summary>
        public bool CanExport()
        {
            return
                this.m_DataReader != null ||
                this.m_DataEntitiesByIdentifier.Any();
        }

        /// <summary>
        /// Export one package of data.
        /// </summary>
        public HdTransferablePackage Export()
        {
            if (this.m_DataReader == null) //Start the export of a new data type
            {
                // Every stored list holds at least one entity, since lists are created only when
                // an entity is added, so these First calls succeed whenever the map is not empty;
                // the first entity decides packet size and reduction for the whole group.
                var firstDataEntitiesByConfiguration = this.m_DataEntitiesByIdentifier.First();
                var firstDataEntities = firstDataEntitiesByConfiguration.Value.First();
                var firstDataEntity = firstDataEntities.Value.First();

                this.m_PacketSizeToUse = firstDataEntity.IsDynamicDataEntity() ? DYNAMIC_DATA_PACKET_SIZE : STATIC_DATA_PACKET_SIZE;

                /*** Build the filter ***/
                var dataFilter = this.BuildDataFilter(this.m_CopyOptions, this.m_CopyTimeRange, firstDataEntities.Value, !firstDataEntity.IsDynamicDataEntity());

                this.m_DataReader = m_Repository.DataAccess.GetReader(dataFilter, false, false);

                // The group leaves the pending map as soon as its reader opens, so CanExport
                // depends on m_DataReader until the reader is drained; an emptied content entry is
                // dropped so First never meets an empty inner map.
                firstDataEntitiesByConfiguration.Value.Remove(firstDataEntities.Key);

                if (firstDataEntitiesByConfiguration.Value.Count == 0)
                {
                    this.m_DataEntitiesByIdentifier.Remove(firstDataEntitiesByConfiguration.Key);
                }

                this.m_CurrentContent = firstDataEntitiesByConfiguration.Key;
                this.m_CurrentConfigurationIdentifier = firstDataEntities.Key;
            }

            var result = new HdDataTransferablePackage(this.m_CurrentContent, this.m_CurrentConfigurationIdentifier);

            /*** Read values until packet is full or reader is empty ***/
            ILantariaDataItem? data;
            int counter = 0;

            // counter is compared before it is incremented, so a full packet ends with counter at
            // size + 1 without another TryRead. Example with size 1000 and 5 remaining items: five
            // reads, then the check at counter 5 passes, counter becomes 6, TryRead fails and the
            // loop ends.
            while (counter++ < this.m_PacketSizeToUse && this.m_DataReader.TryRead(out data))
            {
                result.AddData(data);
            }

            // With counter 6 from that example the package is flagged last and the reader closed.
            // A group of exactly 1000 items first gives a full unflagged package, then the next
            // call returns an empty package flagged last.
            if (counter < this.m_PacketSizeToUse)
            {
                result.FlagAsLastPackage();
                this.m_DataReader.Dispose();
                this.m_DataReader = null;
            }

            return result;
        }

        public void Dispose()
        {
            // Clearing the field after disposing lets Dispose run more than once without disposing
            // the reader twice.
            if (this.m_DataReader != null)
            {
                this.m_DataReader.Dispose();
                this.m_DataReader = null;
            }
        }

        #endregion

        /// <summary>
        /// Restricts the reader to the group's entity identifiers and to the copy time range.
        /// </summary>
        private DataFilter BuildDataFilter(CopyDataManagementJobOptions copyOptions, TimeRange copyTimeRange, IEnumerable<IDataEntity> value, bool addPrioritizationConstraint)
        {
            var dataFilter = new DataFilter();

            foreach (var dataEntity in value)
            {
                dataFilter.EntityIdentifiers.Add(dataEntity.Identifier);
            }

            dataFilter.Constraints.Add(new AbsoluteTimeConstraint(new[] { copyTimeRange }));

            // Reduction applies only when the copy definition requests it and the group is not
            // dynamic.
            if (copyOptions.CopyDefinition.DataReductionOptions.ReduceData && addPrioritizationConstraint)
            {
                var range = copyTimeRange.Max - copyTimeRange.Min;
                var reductionInterval = copyOptions.CopyDefinition.DataReductionOptions.ReductionInterval.ToTimeSpan();
                // Integer division of ticks truncates: a 24-hour range with a 1-hour interval
                // gives 24, a 90-minute range gives 1. A zero-tick interval throws
                // DivideByZeroException.
                var count = range.Ticks / reductionInterval.Ticks;

                dataFilter.Constraints.Add(
                    new DateTimePrioritizationConstraint(
                        count,
                        copyOptions.CopyDefinition.DataReductionOptions.CopyMin,
                        copyOptions.CopyDefinition.DataReductionOptions.CopyMax,
                        copyOptions.CopyDefinition.DataReductionOptions.CopyFirst,
                        false));
            }

            return dataFilter;
        }

        /// <summary>
        /// Pending groups keyed by content identifier, then configuration identifier. Its
        /// initializer runs before the constructor body, so the constructor can fill it; Export
        /// drains it.
        /// </summary>
        private readonly Dictionary<DataRepositoryContentIdentifier, Dictionary<LantariaConfigurationIdentifier, List<IDataEntity>>> m_DataEntitiesByIdentifier = new Dictionary<DataRepositoryContentIdentifier, Dictionary<LantariaConfigurationIdentifier, List<IDataEntity>>>();

        /// <summary>
        /// Walks the definitions in their sorted order and adds each entity a definition supports
        /// to the list for that definition's content identifier and the given configuration. An
        /// entity supported by several definitions lands in several groups, and inner maps and
        /// lists are created only on first add.
        /// </summary>
        private void AddEntitiesForConfiguration(CopyDataManagementJobOptions copyOptions, List<IHdDataFileDefinition> dataTypesToImport, LantariaConfiguration configuration, LantariaConfigurationIdentifier configurationIdentifier)
        {
            var dataEntities = copyOptions.CopyDefinition.GetDataEntitiesToCopy(configuration);

            foreach (var definition in dataTypesToImport)
            {
                foreach (var dataEntity in dataEntities)
                {
                    if (definition.IsSupported(dataEntity))
                    {
                        if (!this.m_DataEntitiesByIdentifier.TryGetValue(definition.FileContentIdentifier, out var dataEntitiesByConfiguration))
                        {
                            dataEntitiesByConfiguration = new Dictionary<LantariaConfigurationIdentifier, List<IDataEntity>>();

                            this.m_DataEntitiesByIdentifier.Add(definition.FileContentIdentifier, dataEntitiesByConfiguration);
                        }

                        if (!dataEntitiesByConfiguration.TryGetValue(configurationIdentifier, out var dataEntitiesToExport))
                        {
                            dataEntitiesToExport = new List<IDataEntity>();

                            dataEntitiesByConfiguration.Add(configurationIdentifier, dataEntitiesToExport);
                        }

                        dataEntitiesToExport.Add(dataEntity);
                    }
                }
            }
        }
    }
}
