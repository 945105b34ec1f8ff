using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

[ProtoContract]
public class VectorDecimation2DCorrection : Decimation2DConstraint.Decimation2DCorrection
{
    [ProtoMember(1)]
    public LantariaPolarValue Correction { get; private set; }

    private VectorDecimation2DCorrection()
    {
    }

    public VectorDecimation2DCorrection(LantariaPolarValue correction)
    {
        Correction = correction;
    }

    public override bool Equals(object? obj)
    {
        return obj is VectorDecimation2DCorrection other && Correction.Equals(other.Correction);
    }

    public override int GetHashCode()
    {
        return Correction.GetHashCode();
    }
}
