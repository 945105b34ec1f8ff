/*
 * Identifies a data interface type by its Guid alone: equality and hash code use only the
 * identifier, so instances with different system names or multi-source flags still compare equal,
 * while ToString shows the system name.
 */
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;

public sealed class DataInterfaceType(Guid identifier, string systemName, bool supportMultipleDataSources) : IEquatable<DataInterfaceType>
{
    private readonly Guid m_identifier = identifier;
    private readonly string m_systemName = systemName;

    public bool SupportMultipleDataSources { get; } = supportMultipleDataSources;

    public bool Equals(DataInterfaceType other)
    {
        return (other != null) && m_identifier.Equals(other.m_identifier);
    }

    public override bool Equals(object obj)
    {
        // An object of any other type becomes null through the "as" cast, so the comparison
        // returns false.
        return Equals(obj as DataInterfaceType);
    }

    public override int GetHashCode()
    {
        return m_identifier.GetHashCode();
    }

    public override string ToString()
    {
        return m_systemName;
    }
}
