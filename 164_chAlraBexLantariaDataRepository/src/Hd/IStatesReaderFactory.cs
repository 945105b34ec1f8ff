/*
 * Declares how state readers and state counters are built from file mappings, a files lock, state
 * identifiers, a files archive, time ranges and filter constraints.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    internal interface IStatesReaderFactory
    {
        /// <summary>
        /// Unlike CreateCounterReader, this also needs a StateEntityCacheGroup and a
        /// timeStampEndForOpenStates value, and it returns IHdStatesFilesReader rather than a count
        /// reader.
        /// </summary>
        IHdStatesFilesReader CreateReader(IEnumerable<IHdFileMapping> fileMappings,
            IFilesLock filesLock,
            IEnumerable<ILantariaStateEntityIdentifier> statesToRetrieve,
            StateEntityCacheGroup stateEntityCacheGroup,
            IFilesArchive filesArchive,
            IEnumerable<TimeRange> timeRanges,
            DateTime timeStampEndForOpenStates,
            params IStatesFilterConstraint[] filterConstraints);

        /// <summary>
        /// Takes neither the cache group nor the open-states timestamp. The result is IDisposable,
        /// and leaving out the constraints gives an empty params array.
        /// </summary>
        IStatesCountReader CreateCounterReader(IEnumerable<IHdFileMapping> fileMappings,
            IFilesLock filesLock,
            IEnumerable<ILantariaStateEntityIdentifier> statesToRetrieve,
            IFilesArchive filesArchive,
            IEnumerable<TimeRange> timeRanges,
            params IStatesFilterConstraint[] filterConstraints);
    }
}
