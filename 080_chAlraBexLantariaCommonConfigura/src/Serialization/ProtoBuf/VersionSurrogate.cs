using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.ProtoBuf;

[ProtoContract]
public class VersionSurrogate
{
    [ProtoMember(1)]
    public string Value { get; set; }

    [ProtoConverter]
    public static Version? From(VersionSurrogate? surrogate)
    {
        if (surrogate != null)
        {
            return Version.Parse(surrogate.Value);
        }

        return null;
    }

    [ProtoConverter]
    public static VersionSurrogate? To(Version? value)
    {
        if (value != null)
        {
            return new VersionSurrogate {Value = value.ToString()};
        }
        return null;
    }
}
