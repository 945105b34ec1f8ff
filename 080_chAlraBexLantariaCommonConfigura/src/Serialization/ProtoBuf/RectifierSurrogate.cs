using System;
using System.Linq;

namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.ProtoBuf;

[ProtoContract]
public class RectifierSurrogate
{
    [ProtoMember(1)]
    public Guid Id { get; set; }

    [ProtoConverter]
    public static Rectifier? From(RectifierSurrogate? surrogate)
    {
        if (surrogate != null)
        {
            return Rectifier.AllRectifiers.Single(r => r.RectifierId == surrogate.Id);
        }

        return null;
    }

    [ProtoConverter]
    public static RectifierSurrogate? To(Rectifier? value)
    {
        if (value != null)
        {
            return new RectifierSurrogate {Id = value.RectifierId};
        }
        return null;
    }
}
