/*
 * Imports states CSV rows into HD states files, one open file per group name and revision. Each
 * row gets a global states id derived from the active configuration id, its node id and its state
 * definition id. The group name is resolved through a cache of state entities, and the row is
 * written to that group's file. That file is replaced by a new one once its byte count passes a
 * limit. Open files persist across TryImport calls until Dispose closes them and then the states
 * writer. CurrentConfigurations must hold exactly one active configuration before importing.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ch.AlraBex.Lantaria.DataManagement.Hd
{
    public class StatesCsvTransferablePackageImporter : ICsvTransferablePackageImporter
    {
        public List<LantariaConfiguration> CurrentConfigurations { get; set; }

        public StatesCsvTransferablePackageImporter(IHdDataRepository dataRepository)
        {
            _dataRepository = dataRepository ?? throw new ArgumentNullException(nameof(dataRepository));
            // One states writer is created per importer and creates every group file opened by
            // this instance.
            _statesWriter = dataRepository.StatesAccess.GetWriter(false);
            // The cache delegates read the repository's configuration when the cache invokes them,
            // not while this constructor runs.
            _statesEntityCacheGroup = new StateEntityCacheGroup(() => _dataRepository.GeneralInformationsAccess.ConfigurationIdentifier,
                new StateEntityCache(() => _dataRepository.ConfigurationAccess.GetReader().GetActiveConfiguration(), revision => _dataRepository.ConfigurationAccess.GetReader().GetConfiguration(revision)),
                () => _dataRepository.ConfigurationAccess.GetReader().GetGateways(),
                GetNewGatewayStateEntityCache);
            // Per group, the currently open file writer and the number of bytes written to it so
            // far.
            _currentDataFileAndLineCountByStatesGroup = new Dictionary<StatesGroup, Pair<HdStatesFileWriter, long>>();
        }


        /// <summary>
        /// Dictionary key combining group name and revision, so the same group name at two
        /// revisions is written to separate files. GroupName must not be null, since Equals and
        /// GetHashCode both call it.
        /// </summary>
        private class StatesGroup : IEquatable<StatesGroup>
        {
            public string GroupName { get; }
            public int Revision { get; }

            public StatesGroup(string groupName, int revision)
            {
                GroupName = groupName;
                Revision = revision;
            }

            public bool Equals(StatesGroup other)
            {
                if (other == null)
                    return false;

                return other.GroupName.Equals(GroupName) && other.Revision.Equals(Revision);
            }

            public override bool Equals(object obj)
            {
                return Equals(obj as StatesGroup);
            }

            public override int GetHashCode()
            {
                return GroupName.GetHashCode() ^ Revision.GetHashCode();
            }
        }

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(StatesCsvTransferablePackageImporter));

        /// <summary>
        /// The limit is checked before writing, so a file can pass it by up to one row. At exactly
        /// 20,971,520 bytes the file stays open, and the row after the one that crosses the limit
        /// starts a new file.
        /// </summary>
        private const long MAX_FILE_SIZE_IN_BYTES = 20 * 1024 * 1024; // 20 MB

        private readonly IHdDataRepository _dataRepository;
        private readonly IHdStatesWriter _statesWriter;
        private readonly StateEntityCacheGroup _statesEntityCacheGroup;
        private readonly Dictionary<StatesGroup, Pair<HdStatesFileWriter, long>> _currentDataFileAndLineCountByStatesGroup;

        /// <summary>
        /// <para>
        /// Can throw <see cref="ConfigurationNotFoundException"/>
        /// </para>
        /// </summary>
        public bool TryImport(DataRepositoryContentIdentifier contentIdentifier, Stream inputStream)
        {
            if (contentIdentifier == null)
                throw new ArgumentNullException(nameof(contentIdentifier));
            if (inputStream == null)
                throw new ArgumentNullException(nameof(inputStream));

            // A non-matching identifier or an empty stream returns false without reading anything.
            if (inputStream.Length > 0 && contentIdentifier.Equals(StandardDataRepositoryContentIdentifierProvider.StatesDataRepositoryContentIdentifier))
            {
                //Get associated configuration
                var configuration = CurrentConfigurations.Single(c => c.Status == ConfigurationStatus.Active);
                var gatewayNodeId = configuration.Id;

                using (var reader = new StreamReader(inputStream))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        String[] currentRow = RowParserHelper.SplitLine(line);

                        int configurationNodeId, configurationNodeRevision;
                        Guid stateDefinitionId;
                        // A row with unparsable revision fields is logged and skipped before any
                        // file is opened for it.
                        try
                        {
                            StatesCsvRowParser.ParseRevisionInformation(currentRow, out configurationNodeId, out configurationNodeRevision, out stateDefinitionId);
                        }
                        catch (Exception ex)
                        {
                            _logger.Error(ex, "Exception during csv row parsing.");
                            continue;
                        }

                        var globalStatesId = GuidHelper.MergeGuid(IntegerToGuidHelper.Concat(gatewayNodeId, configurationNodeId), stateDefinitionId);
                        // Id derivation and group resolution are outside any try, so an exception
                        // here ends the import and propagates to the caller.
                        var group = new StatesGroup(HdStatesProvider.GetGroupName(_statesEntityCacheGroup, globalStatesId, configurationNodeRevision, out var lantariaConfigurationIdentifier), configurationNodeRevision);

                        // A new file is opened when the group is first seen or its current file
                        // has passed the limit. The previous writer is disposed first; on a first
                        // sighting the lookup yields null and nothing is disposed.
                        if (!_currentDataFileAndLineCountByStatesGroup.TryGetValue(group, out var dataFileAndLineCount) || dataFileAndLineCount.Item2 > MAX_FILE_SIZE_IN_BYTES)
                        {
                            dataFileAndLineCount?.Item1.Dispose();

                            // The new file is created with the id of the row that triggered it,
                            // and its byte count restarts at zero.
                            dataFileAndLineCount = new Pair<HdStatesFileWriter, long>(_statesWriter.CreateStatesFile(group.GroupName, globalStatesId, group.Revision), 0);
                            _currentDataFileAndLineCountByStatesGroup[group] = dataFileAndLineCount;
                        }

                        // A row whose fields fail to parse throws before anything reaches the
                        // writer. It is logged and skipped, and the byte count is left unchanged.
                        try
                        {
                            var byteCount = StatesCsvRowParser.Serialize(currentRow, dataFileAndLineCount.Item1.BinaryWriter, globalStatesId, out var timeStampBegin, out var timeStampEnd);
                            _statesWriter.SetMappingInformation(dataFileAndLineCount.Item1, globalStatesId, group.Revision, timeStampBegin, timeStampEnd);

                            // Pair must be a reference type for the ?. above, so this increment
                            // updates the entry held in the dictionary.
                            dataFileAndLineCount.Item2 += byteCount;
                        }
                        catch (Exception ex)
                        {
                            _logger.Error(ex, "Exception during csv row parsing.");
                        }
                    }
                }
                // True after the whole stream is read, even if rows were skipped.
                return true;
            }
            return false;
        }

        public void Dispose()
        {
            // The group files are closed before the states writer that created them.
            _currentDataFileAndLineCountByStatesGroup.Values.ForEach(p => p.Item1.Dispose());
            _statesWriter.Dispose();
        }

        /// <summary>
        /// Builds the per-gateway cache passed to the cache group. Its delegates return null when
        /// the gateway configuration, whether active or at the requested revision, is not found,
        /// instead of throwing.
        /// </summary>
        private StateEntityCache GetNewGatewayStateEntityCache(LantariaConfigurationIdentifier configurationIdentifier)
        {
            return new StateEntityCache(() =>
            {
                if (!_dataRepository.ConfigurationAccess.GetReader().TryGetActiveGatewayConfiguration(configurationIdentifier, out var gatewayConfiguration))
                {
                    return null;
                }

                return gatewayConfiguration;
            }, (selectedRevision) =>
            {
                if (!_dataRepository.ConfigurationAccess.GetReader().TryGetGatewayConfiguration(configurationIdentifier, selectedRevision, out var gatewayConfiguration))
                {
                    return null;
                }

                return gatewayConfiguration;
            });
        }
    }
}
