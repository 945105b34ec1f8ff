using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.ProtoBuf;

[ProtoContract]
public class UnitSurrogate
{
    [ProtoMember(1)]
    public Guid Id { get; set; }

    [ProtoConverter]
    public static Unit? From(UnitSurrogate? surrogate)
    {
        if (surrogate != null)
        {
            return Unit.Get(surrogate.Id);
        }

        return null;
    }

    [ProtoConverter]
    public static UnitSurrogate? To(Unit? value)
    {
        if (value != null)
        {
            return new UnitSurrogate {Id = value.Id};
        }
        return null;
    }
}
