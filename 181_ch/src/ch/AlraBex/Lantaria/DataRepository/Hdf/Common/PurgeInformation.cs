/*
 * Immutable result of a purge, holding the earliest and latest removed entry times (null when none
 * was recorded) and the number of bytes freed.
 */
using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf.Common;

public class PurgeInformation
{
    public DateTime? FirstEntry { get; private set; }
    public DateTime? LastEntry { get; private set; }
    public long PurgedSizeInBytes { get; private set; }

    public PurgeInformation(DateTime? firstEntry,
                            DateTime? lastEntry,
                            long purgedSizeInBytes)
    {
        FirstEntry = firstEntry;
        LastEntry = lastEntry;
        PurgedSizeInBytes = purgedSizeInBytes;
    }
}
