using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Filters;

[ProtoContract]
public class Decimation2DDimension : IEquatable<Decimation2DDimension>
{
    [ProtoMember(1)]
    public DimensionRangeInformation DimensionRangeInformation { get; private set; }

    protected Decimation2DDimension()
    {
    }

    public Decimation2DDimension(DimensionRangeInformation dimensionRangeInformation)
    {
        DimensionRangeInformation = dimensionRangeInformation ?? throw new ArgumentNullException(nameof(dimensionRangeInformation));
    }

    public virtual bool Equals(Decimation2DDimension? other)
    {
        return other != null && other.GetType() == GetType() && Equals(DimensionRangeInformation, other.DimensionRangeInformation);
    }

    public override bool Equals(object? obj)
    {
        return Equals(obj as Decimation2DDimension);
    }

    public override int GetHashCode()
    {
        return DimensionRangeInformation?.GetHashCode() ?? 0;
    }
}
