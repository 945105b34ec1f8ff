/*
 * Extends the common HD file header with the time span a states file covers, as its oldest and
 * newest data timestamps, both set at construction and writable afterwards.
 */
using System;

using ch.AlraBex.Lantaria.DataRepository.Hd.Common;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.StatesAccess.FilesAccess;

public class HdStatesHeader : HdHeader
{
    #region Public methods

    /// <summary>
    /// Identifier, version and revision go to the base header; the two timestamps are independent,
    /// so their assignment order does not matter.
    /// </summary>
    public HdStatesHeader(Guid fileTypeIdentifier, Version fileVersion, int revision, DateTime oldestDataTimestamp, DateTime newestDataTimestamp)
        : base(fileTypeIdentifier, fileVersion, revision)
    {
        NewestDataTimestamp = newestDataTimestamp;
        OldestDataTimestamp = oldestDataTimestamp;
    }

    #endregion

    #region Public properties

    public DateTime OldestDataTimestamp { get; set; }

    public DateTime NewestDataTimestamp { get; set; }

    #endregion
}
