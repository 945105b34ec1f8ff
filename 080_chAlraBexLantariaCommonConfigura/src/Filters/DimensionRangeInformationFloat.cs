using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Filters;

[ProtoContract]
public class DimensionRangeInformationFloat : DimensionRangeInformation
{
    [ProtoMember(1)]
    public IReadOnlyFloatRange Range { get; private set; }

    private DimensionRangeInformationFloat()
    {
    }

    public DimensionRangeInformationFloat(DimensionIdentifier dimensionIdentifier, int resolution, IReadOnlyFloatRange range) :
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
        return base.Equals(other) && other is DimensionRangeInformationFloat dimensionRangeInformationFloat && Equals(Range, dimensionRangeInformationFloat.Range);
    }

    public override int GetHashCode()
    {
        return base.GetHashCode() ^ (Range?.GetHashCode() ?? 0);
    }
}
