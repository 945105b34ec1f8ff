/*
 * Extends a plain data file header with a value format and a scale range, which describe how
 * stored samples are encoded. The first constructor copies the six standard header fields from an
 * existing header and chains to the second constructor. The second passes those fields to the base
 * and keeps the format and range.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;

public class DataHeaderWithDataFormat : DataHeader
{
    public DataHeaderWithDataFormat(DataHeader standardHeader, HdDataFormat dataFormat, float rangeMin, float rangeMax) : this(standardHeader.FileTypeIdentifier, standardHeader.FileVersion, standardHeader.DataEntityId, standardHeader.DataEntityRevision, standardHeader.OldestDataTimestamp, standardHeader.NewestDataTimestamp, dataFormat, rangeMin, rangeMax)
    {
    }

    public DataHeaderWithDataFormat(Guid fileTypeIdentifier, Version fileVersion, Guid dataEntityId, int dataEntityRevision, DateTime oldestDataTimestamp, DateTime newestDataTimestamp, HdDataFormat dataFormat, float rangeMin, float rangeMax) : base(fileTypeIdentifier, fileVersion, dataEntityId, dataEntityRevision, oldestDataTimestamp, newestDataTimestamp)
    {
        DataFormat = dataFormat;
        // The two floats are packed into one FloatRange, and this constructor makes no check that
        // rangeMin is at most rangeMax.
        ScaleRange = new FloatRange(rangeMin, rangeMax);
    }

    public HdDataFormat DataFormat { get; }

    public FloatRange ScaleRange { get; }
}
