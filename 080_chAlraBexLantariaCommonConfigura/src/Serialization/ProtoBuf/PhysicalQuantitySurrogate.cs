using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.ProtoBuf;

[ProtoContract]
public class PhysicalQuantitySurrogate
{
    [ProtoMember(1)]
    public Guid Id { get; set; }

    [ProtoConverter]
    public static PhysicalQuantity? From(PhysicalQuantitySurrogate? surrogate)
    {
        if (surrogate != null)
        {
            return PhysicalQuantity.Get(surrogate.Id);
        }

        return null;
    }

    [ProtoConverter]
    public static PhysicalQuantitySurrogate? To(PhysicalQuantity? value)
    {
        if (value != null)
        {
            return new PhysicalQuantitySurrogate {Id = value.Id};
        }
        return null;
    }
}
