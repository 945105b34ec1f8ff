using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

[ProtoContract]
public class ShaftCenterlineGapDecimation2DCorrection : Decimation2DConstraint.Decimation2DCorrection
{
    [ProtoMember(1)]
    public float XGap { get; private set; }

    [ProtoMember(2)]
    public float YGap { get; private set; }

    private ShaftCenterlineGapDecimation2DCorrection()
    {
    }

    public ShaftCenterlineGapDecimation2DCorrection(float xGap, float yGap)
    {
        XGap = xGap;
        YGap = yGap;
    }

    public override bool Equals(object? obj)
    {
        return obj is ShaftCenterlineGapDecimation2DCorrection other && XGap.Equals(other.XGap) && YGap.Equals(other.YGap);
    }

    public override int GetHashCode()
    {
        return XGap.GetHashCode() ^ YGap.GetHashCode();
    }
}
