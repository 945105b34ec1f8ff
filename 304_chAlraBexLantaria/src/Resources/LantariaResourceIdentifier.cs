/*
 * Identifies a resource by type, GUID and name, with value equality over all three parts. Its
 * ToString form joins them with slashes and is used as the key in resource manager lookups.
 */
using System;

namespace ch.AlraBex.Lantaria.Resources;

public sealed class LantariaResourceIdentifier : IEquatable<LantariaResourceIdentifier>
{
    private readonly string m_resourceType;
    private readonly Guid m_identifier;
    private readonly string m_resourceName;

    public string ResourceType
    {
        get => this.m_resourceType;
    }

    public Guid ResourceId
    {
        get => this.m_identifier;
    }

    public string ResourceName
    {
        get => this.m_resourceName;
    }

    public LantariaResourceIdentifier(string resourceType, Guid identifier, string resourceName)
    {
        this.m_resourceType = resourceType;
        this.m_identifier = identifier;
        this.m_resourceName = resourceName;
    }

    public bool Equals(LantariaResourceIdentifier other)
    {
        if (other == null)
            return false;
        // All three parts must match; the type and name are compared with string.Equals, which is
        // ordinal and case-sensitive.
        if (this.m_resourceType.Equals(other.m_resourceType) && this.m_identifier.Equals(other.m_identifier))
            return this.m_resourceName.Equals(other.m_resourceName);
        return false;
    }

    public override bool Equals(object obj)
    {
        if (obj is LantariaResourceIdentifier)
            return this.Equals((LantariaResourceIdentifier)obj);
        return false;
    }

    public override int GetHashCode()
    {
        // Equal identifiers have equal parts, so XOR-ing the three hashes keeps equal identifiers
        // hashing alike.
        return this.m_resourceType.GetHashCode() ^ this.m_identifier.GetHashCode() ^ this.m_resourceName.GetHashCode();
    }

    public override string ToString()
    {
        // Example: type software and name Title give software/, then the GUID's hyphenated digits,
        // then /Title.
        return $"{m_resourceType}/{m_identifier}/{m_resourceName}";
    }
}
