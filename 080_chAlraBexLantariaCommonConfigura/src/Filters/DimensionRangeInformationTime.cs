/*
 * Extends the base range information with a time range and folds that range into the text form,
 * equality and hash, so two instances match only when the base fields and the range both match.
 * protobuf-net can use the private parameterless constructor to build an instance before it fills
 * Range from field 1.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Filters;

/// <summary>
/// <see cref="DimensionRangeInformation"/> for information about a time filter.
/// </summary>
[ProtoContract]
public class DimensionRangeInformationTime : DimensionRangeInformation
{
    [ProtoMember(1)]
    public IReadOnlyTimeRange Range { get; private set; }

    private DimensionRangeInformationTime()
    {
    }

    public DimensionRangeInformationTime(DimensionIdentifier dimensionIdentifier, int resolution, IReadOnlyTimeRange range) : 
        base(dimensionIdentifier, resolution)
    {
        Range = range;
    }

    public override string ToString()
    {
        return $"{base.ToString()}R{Range}";
    }

    public override bool Equals(DimensionRangeInformation other)
    {
        // Checks the base fields first. The type test then rejects any other subclass, and the
        // static object.Equals counts two null ranges as equal.
        return base.Equals(other) && other is DimensionRangeInformationTime dimensionRangeInformationTime && Equals(Range, dimensionRangeInformationTime.Range);
    }

    public override int GetHashCode()
    {
        return base.GetHashCode() ^ Range.GetHashCode();
    }
}
