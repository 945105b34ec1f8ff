/*
 * Holds a metadata entry's system name, name, description, type and category, and uses the system
 * name alone as its identity for equality, hashing and display.
 */
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.MetaData
{
    public class MetaDataDescriptor: IEquatable<MetaDataDescriptor>
    {
        private readonly string m_systemName;

        private readonly string m_name;

        private readonly string m_description;

        private readonly Type m_type;

        private readonly string m_categorySystemName;

        public string SystemName => m_systemName;

        public string Name => m_name;

        public string Description => m_description;

        public Type Type => m_type;

        public MetaDataDescriptor(string systemName, string name, string description, Type type, string categorySystemName)
        {
            // Empty and null system names are both rejected, and both with ArgumentNullException,
            // because Equals and GetHashCode dereference this field.
            if(string.IsNullOrEmpty(systemName))
            {
                throw new ArgumentNullException(nameof(systemName));
            }
            m_categorySystemName = categorySystemName;
            m_systemName = systemName;
            m_name = name;
            m_description = description;
            m_type = type;
        }

        public bool Equals(MetaDataDescriptor? other)
        {
            // The comparison is ordinal and case-sensitive, so "Port" and "port" count as
            // different descriptors even when all other fields match.
            return other != null && m_systemName.Equals(other.m_systemName);
        }

        public override bool Equals(object? obj)
        {
            return Equals(obj as MetaDataDescriptor);
        }

        public override int GetHashCode()
        {
            // Hashing only the system name keeps the hash consistent with Equals.
            return m_systemName.GetHashCode();
        }

        public override string? ToString()
        {
            return m_systemName;
        }
    }
}
