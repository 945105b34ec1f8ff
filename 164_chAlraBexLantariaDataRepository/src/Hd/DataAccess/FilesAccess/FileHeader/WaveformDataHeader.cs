/*
 * Adds a point count on top of the formatted data header. The first constructor unpacks an
 * existing formatted header, including ScaleRange.Min and Max, and chains to the full constructor.
 * The base then builds a new FloatRange from those two values, so the new header does not hold the
 * source header's range instance.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;

public class WaveformDataHeader : DataHeaderWithDataFormat
{
    public WaveformDataHeader(DataHeaderWithDataFormat dataHeaderWithDataFormat, int pointCount) : this(dataHeaderWithDataFormat.FileTypeIdentifier, dataHeaderWithDataFormat.FileVersion, dataHeaderWithDataFormat.DataEntityId, dataHeaderWithDataFormat.DataEntityRevision, dataHeaderWithDataFormat.OldestDataTimestamp, dataHeaderWithDataFormat.NewestDataTimestamp, dataHeaderWithDataFormat.DataFormat, dataHeaderWithDataFormat.ScaleRange.Min, dataHeaderWithDataFormat.ScaleRange.Max, pointCount)
    {
    }

    public WaveformDataHeader(Guid fileTypeIdentifier, Version fileVersion, Guid dataEntityId, int dataEntityRevision, DateTime oldestDataTimestamp, DateTime newestDataTimestamp, HdDataFormat dataFormat, float rangeMin, float rangeMax, int pointCount) : base(fileTypeIdentifier, fileVersion, dataEntityId, dataEntityRevision, oldestDataTimestamp, newestDataTimestamp, dataFormat, rangeMin, rangeMax)
    {
        // The count is stored exactly as given, so zero or negative values are kept.
        PointCount = pointCount;
    }

    public int PointCount { get; }
}
