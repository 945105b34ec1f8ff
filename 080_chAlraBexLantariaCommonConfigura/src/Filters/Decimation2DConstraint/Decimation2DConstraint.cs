using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Filters;

[ProtoContract(AsReferenceDefault = true)]
public class Decimation2DConstraint : BaseFilterConstraint, IDataFilterConstraint, IEquatable<Decimation2DConstraint>
{
    [ProtoContract]
    public abstract class Decimation2DCorrection
    {
    }

    [ProtoMember(1)]
    readonly Decimation2DDimension m_dimension1;

    [ProtoMember(2)]
    readonly Decimation2DDimension m_dimension2;

    [ProtoMember(3)]
    readonly List<Decimation2DCorrection> m_corrections = new List<Decimation2DCorrection>();

    public Decimation2DDimension Dimension1 => m_dimension1;

    public Decimation2DDimension Dimension2 => m_dimension2;

    public IReadOnlyList<Decimation2DCorrection> Corrections => m_corrections;

    public Decimation2DConstraint(Decimation2DDimension dimension1, Decimation2DDimension dimension2, IEnumerable<Decimation2DCorrection> corrections = null)
    {
        if (dimension1 is null)
        {
            throw new ArgumentNullException(nameof(dimension1));
        }
        if (dimension2 is null)
        {
            throw new ArgumentNullException(nameof(dimension2));
        }
        m_dimension1 = dimension1;
        m_dimension2 = dimension2;
        if (corrections != null)
        {
            m_corrections.AddRange(corrections);
        }
    }

    protected Decimation2DConstraint()
    {
    }

    public bool Equals(Decimation2DConstraint? other)
    {
        return other != null
               && Equals(Dimension1, other.Dimension1)
               && Equals(Dimension2, other.Dimension2)
               && Corrections.SequenceEqual(other.Corrections);
    }

    public override bool Equals(IFilterConstraint? other)
    {
        return Equals(other as Decimation2DConstraint);
    }

    public override bool Equals(object? obj)
    {
        return Equals(obj as Decimation2DConstraint);
    }

    public override int GetHashCode()
    {
        return (Dimension1?.GetHashCode() ?? 0) ^ (Dimension2?.GetHashCode() ?? 0);
    }
}
