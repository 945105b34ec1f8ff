/*
 * Identifies a state entity by configuration node id, node revision and definition id.
 * Protobuf-net and the persistence definition both carry all three fields. Equality and hashing
 * use only Id and Revision; DefinitionId never takes part. Equals can also be asked to ignore the
 * revision.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Items.States;

using System;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Definitions.Types;
using ProtoBuf;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Definitions.Types;

[ProtoContract(AsReferenceDefault = true)]
public class LantariaStateEntityIdentifier : ILantariaStateEntityIdentifier
{
        #region Persistance

    /// <summary>
    /// Describes all three properties, each passed with the flag true, and uses the internal
    /// constructor as its factory.
    /// </summary>
    public static readonly PersistedElementDefinition<LantariaStateEntityIdentifier> PersistanceDefinition =
        new PersistedElementDefinition<LantariaStateEntityIdentifier>(nameof(LantariaStateEntityIdentifier), new IPropertyDefinition<LantariaStateEntityIdentifier>[] {
            new ObjectDefinition<LantariaStateEntityIdentifier, Guid>(nameof(Id), n => n.Id, (n, v) => n.Id = v, true),
            new ObjectDefinition<LantariaStateEntityIdentifier, Int32>(nameof(Revision), n => n.Revision, (n, v) => n.Revision = v, true),
            new ObjectDefinition<LantariaStateEntityIdentifier, Guid>(nameof(DefinitionId), n => n.DefinitionId, (n, v) => n.DefinitionId = v, true)},
            () => new LantariaStateEntityIdentifier()
            );
    public IElementDefinition ElementDefinition => PersistanceDefinition;

    #endregion
        
    #region Constructors (internal only for serializabillity)

    /// <summary>
    /// Internal, so only this assembly's persistence factory and serializer create empty instances.
    /// </summary>
    internal LantariaStateEntityIdentifier()
    {
        // for serialization
    }

    #endregion

    [ProtoMember(1)]
    public Guid Id { get; set; }

    #region Implmentation IStateEntityIdentifier

    [ProtoMember(2)]
    public Int32 Revision { get; set; }

    public LantariaStateEntityIdentifier(Guid configurationNodeId, Int32 configurationNodeRevision, Guid definitionId)
    {
        Id = configurationNodeId;
        Revision = configurationNodeRevision;
        DefinitionId = definitionId;
    }

    /// <summary>
    /// Full equality: Id and Revision must both match.
    /// </summary>
    public bool Equals(ILantariaStateEntityIdentifier other)
    {
        return other != null && 
            Equals(other, false);
    }

    public bool Equals(ILantariaStateEntityIdentifier other, bool ignoreRevision)
    {
        // Example: two identifiers with the same Id and revisions 3 and 4 are unequal, but equal
        // when ignoreRevision is true. DefinitionId never matters here.
        return other != null && Id == other.Id && (ignoreRevision || Revision == other.Revision);
    }

    public bool Equals(ILantariaEntityIdentifier other)
    {
        // Any entity identifier that is not a state entity identifier compares unequal.
        return other is ILantariaStateEntityIdentifier && Equals(other as ILantariaStateEntityIdentifier);
    }

    public override bool Equals(object obj)
    {
        return obj is ILantariaStateEntityIdentifier && Equals(obj as ILantariaStateEntityIdentifier);
    }

    public override int GetHashCode()
    {
        // XOR of the Id and Revision hashes; DefinitionId is left out, the same as in Equals.
        return Id.GetHashCode() ^ Revision.GetHashCode();
    }

    public override string ToString()
    {
        // Doubled braces in the interpolated string produce literal braces, e.g.
        // {ConfigurationNodeId=..., ConfigurationNodeRevision=..., DefinitionId=...}.
        return $@"{{ConfigurationNodeId={Id}, ConfigurationNodeRevision={Revision}, DefinitionId={DefinitionId}}}";
    }

    #endregion

    #region Implementation IDefinedObject

    [ProtoMember(3)]
    public Guid DefinitionId { get; set; }

    #endregion
}
