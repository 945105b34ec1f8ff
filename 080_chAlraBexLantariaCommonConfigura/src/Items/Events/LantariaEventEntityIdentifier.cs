/*
 * Value identifier for an event entity, made from a configuration node Id, that node's revision
 * and a definition Id, all three serialized with protobuf. The Equals overloads all funnel into
 * the typed Equals. That method compares the other side's interface properties, so any
 * ILantariaEventEntityIdentifier implementation with the same three values counts as equal.
 * GetHashCode mixes the same three values, so equal identifiers hash alike.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

/// <summary>
/// Represents a unique identifier for an LANTARIA event entity.
/// </summary>
[ProtoContract(AsReferenceDefault = true)]
public class LantariaEventEntityIdentifier : ILantariaEventEntityIdentifier
{
    [ProtoMember(1)]
    private readonly Guid m_configurationNodeId;

    [ProtoMember(2)]
    private readonly int m_configurationNodeRevision;

    [ProtoMember(3)]
    private readonly Guid m_definitionId;

    public Guid ConfigurationNodeId => m_configurationNodeId;
    public int ConfigurationNodeRevision => m_configurationNodeRevision;
    public Guid DefinitionId => m_definitionId;

    /// <summary>
    /// Constructor.
    /// </summary>
    public LantariaEventEntityIdentifier()
    {
    }

    /// <summary>
    /// Constructor for LantariaEventEntityIdentifier.
    /// </summary>
    public LantariaEventEntityIdentifier(Guid configurationNodeId, int configurationNodeRevision,
        Guid definitionId)
    {
        m_configurationNodeId = configurationNodeId;
        m_configurationNodeRevision = configurationNodeRevision;
        m_definitionId = definitionId;
    }

    public bool Equals(ILantariaEventEntityIdentifier other)
    {
        // Revision 3 and revision 4 of the same node and definition are different identifiers, so
        // an entity is tied to one exact node revision.
        return other != null && ConfigurationNodeId == other.ConfigurationNodeId &&
               ConfigurationNodeRevision == other.ConfigurationNodeRevision &&
               DefinitionId.Equals(other.DefinitionId);
    }

    public bool Equals(ILantariaEntityIdentifier other)
    {
        // Any other ILantariaEntityIdentifier kind is unequal, and so is null.
        return other is ILantariaEventEntityIdentifier lantariaEvent && Equals(lantariaEvent);
    }

    public override bool Equals(object obj)
    {
        return obj is ILantariaEventEntityIdentifier lantariaEvent && Equals(lantariaEvent);
    }

    public override int GetHashCode()
    {
        // XOR of the three hashes. It uses exactly the fields Equals compares, which keeps hashing
        // consistent with equality.
        return ConfigurationNodeId.GetHashCode() ^ ConfigurationNodeRevision.GetHashCode() ^
               DefinitionId.GetHashCode();
    }

    public override string ToString()
    {
        return
            $"{ResourceStrings.Get(112196)}{ConfigurationNodeId}{ResourceStrings.Get(112213)}{ConfigurationNodeRevision}{ResourceStrings.Get(112174)}{DefinitionId}{ResourceStrings.Get(112167)}";
    }
}
