/*
 * Records the outcome of one purge for a content identifier. It holds the optional first and last
 * entry times, the bytes freed, whether this was the last purge for that data type, and free text.
 * The constructor stores each argument as given, without any checks.
 */
#region

using System;
using ch.AlraBex.Lantaria.DataManagement.Common.Purge;
using ch.AlraBex.Lantaria.DataRepository;

#endregion

namespace ch.AlraBex.Lantaria.DataManagement;

public class PurgeStatistics : IPurgeStatistics
{
    public DataRepositoryContentIdentifier ContentIdentifier { get; }
    public DateTime? FirstEntry { get; }
    public DateTime? LastEntry { get; }
    public long PurgedSizeInBytes { get; }
    public bool IsLastPurgeForDataType { get; }
    public string AdditionalInformation { get; }

    public PurgeStatistics(DataRepositoryContentIdentifier contentIdentifier, DateTime? firstEntry,
        DateTime? lastEntry, long purgedSizeInBytes, bool isLastPurgeForDataType, string additionalInformation)
    {
        ContentIdentifier = contentIdentifier;
        FirstEntry = firstEntry;
        LastEntry = lastEntry;
        PurgedSizeInBytes = purgedSizeInBytes;
        IsLastPurgeForDataType = isLastPurgeForDataType;
        AdditionalInformation = additionalInformation;
    }
}
