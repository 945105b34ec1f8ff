/*
 * Finds the time span covered by stored states of one file type. TryGetStatesTimeRange groups that
 * type's file mappings by states group. For each group it opens two short-lived readers through
 * HdStatesProvider, one limited to the most recent state and one to the oldest, and widens a
 * running range with each state read. The readers take locks from the shared files locker for the
 * group names involved and use one end timestamp for states still open, fixed when this object is
 * built.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.Cache;
    using ch.AlraBex.Lantaria.Common.Configuration.Filters;
    using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
    using ch.AlraBex.Lantaria.Common.Configuration.Range;
    using ch.AlraBex.Lantaria.DataRepository.Hd.Common;

    public abstract class HdStatesStatisticsReader : IHdStatesStatisticsReader
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(HdStatesStatisticsReader));

        private readonly ch.AlraBex.Lantaria.DataRepository.Hd.IFilesArchive _filesArchive;
        private readonly IFilesLocker<StateLockIdentifier> _filesLocker;

        private readonly IHdStatesFilesMapping _statesFilesMapping;
        private readonly StateEntityCacheGroup _stateEntityCacheGroup;

        /// <summary>
        /// Fixed at construction. When the argument is null, the moment of construction, rounded to
        /// the millisecond, stands in as the end of states without one.
        /// </summary>
        private readonly DateTime _timeStampEndForOpenStates;

        protected HdStatesStatisticsReader(
            ch.AlraBex.Lantaria.DataRepository.Hd.IFilesArchive filesArchive,
            IFilesLocker<StateLockIdentifier> filesLocker,
            IHdStatesFilesMapping statesFilesMapping,
            StateEntityCacheGroup stateEntityCacheGroup,
            DateTime? timeStampEndForOpenStates)
        {
            this._filesArchive = filesArchive ?? throw new ArgumentNullException(nameof(filesArchive));
            this._filesLocker = filesLocker ?? throw new ArgumentNullException(nameof(filesLocker));

            this._statesFilesMapping = statesFilesMapping ?? throw new ArgumentNullException(nameof(statesFilesMapping));
            this._stateEntityCacheGroup = stateEntityCacheGroup ?? throw new ArgumentNullException(nameof(stateEntityCacheGroup));

            this._timeStampEndForOpenStates = timeStampEndForOpenStates ?? LantariaEnvironment.Instance.Now.RoundAtMillisecond();
        }

        /// <summary>
        /// Example: for a group whose newest state runs from 08:00 to 09:00 and whose oldest runs
        /// from 06:00 to 07:00, the range ends as 06:00 to 09:00. A second group can only widen it
        /// further.
        /// </summary>
        public bool TryGetStatesTimeRange(IHdStatesFileDefinition fileDefinition, TimeRange inputTimeRange, out TimeRange availableStatesTimeRange)
        {
            // Inverted start values: Min begins at the largest date and Max at the smallest, so
            // the first state read replaces both.
            availableStatesTimeRange = new TimeRange(DateTime.MaxValue, DateTime.MinValue);

            // An unknown file type leaves the start values in place and yields false.
            if (this._statesFilesMapping.TryGetFilesMappingsByFileType(fileDefinition.FileContentIdentifier.Identifier, out var filesMappings))
            {
                // Mappings without a group name are gathered under a null key and queried
                // together.
                var statesFileMappings = filesMappings.GroupBy(GetFileStatesGroupName);
                foreach (var statesFilesMapping in statesFileMappings)
                {
                    if (this.TryCreateStatesFileReader(statesFilesMapping, inputTimeRange, out var statesFileReader, new MostRecentConstraint(1)))
                    {
                        using (statesFileReader)
                        {
                            if (statesFileReader.TryRead(out var stateItem))
                            {
                                UpdateTimeRange(availableStatesTimeRange, stateItem.TimeStampBegin, stateItem.TimeStampEnd);
                            }
                        }
                    }

                    // Reuses the out variable; the first reader has already been disposed by its
                    // using block.
                    if (this.TryCreateStatesFileReader(statesFilesMapping, inputTimeRange, out statesFileReader, new OldestConstraint(1, false)))
                    {
                        using (statesFileReader)
                        {
                            if (statesFileReader.TryRead(out var stateItem))
                            {
                                UpdateTimeRange(availableStatesTimeRange, stateItem.TimeStampBegin, stateItem.TimeStampEnd);
                            }
                        }
                    }
                }
            }

            // True only if at least one state was read.
            return availableStatesTimeRange.Min != DateTime.MaxValue && availableStatesTimeRange.Max != DateTime.MinValue;
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Maps a failed lookup to null so GroupBy still receives a key.
        /// </summary>
        private string GetFileStatesGroupName(IHdFileMapping fileMapping)
        {
            if (!this._statesFilesMapping.TryGetGroupName(fileMapping, out var statesGroupName))
            {
                return null;
            }

            return statesGroupName;
        }

        private bool TryCreateStatesFileReader(
            IEnumerable<IHdFileMapping> fileMappings,
            TimeRange timeRange,
            out IHdStatesFilesReader statesFilesReader,
            params IStatesFilterConstraint[] filterConstraints)
        {
            // A set, so each group's lock is requested once even when many mappings share that
            // group.
            var statesGroupNames = new HashSet<string>();

            foreach (var fileMapping in fileMappings)
            {
                if (this._statesFilesMapping.TryGetGroupName(fileMapping, out var groupName))
                {
                    statesGroupNames.Add(groupName);
                }
                else
                {
                    // The mapping is still passed to the reader, but its group gets no lock.
                    _logger.Error($"Unable to retrieve the group file name from the file mapping: {fileMapping} !");
                }
            }

            // One lock identifier per distinct group, all passed to a single CreateLock call.
            var locks = statesGroupNames.Select(HdStatesProvider.GetLockIdentifier).ToArray();

            statesFilesReader = HdStatesProvider.FileReaderBuilder.CreateReader(
                fileMappings,
                this._filesLocker.CreateLock(locks),
                null,
                this._stateEntityCacheGroup,
                this._filesArchive,
                new[] { timeRange },
                this._timeStampEndForOpenStates,
                filterConstraints);

            return true;
        }

        /// <summary>
        /// Only ever widens the range: an earlier begin lowers Min and a later end raises Max.
        /// </summary>
        private static void UpdateTimeRange(TimeRange timeRange, DateTime beginTimeStamp, DateTime endTimeStamp)
        {
            if (beginTimeStamp < timeRange.Min)
            {
                timeRange.Min = beginTimeStamp;
            }

            if (endTimeStamp > timeRange.Max)
            {
                timeRange.Max = endTimeStamp;
            }
        }
    }
}
