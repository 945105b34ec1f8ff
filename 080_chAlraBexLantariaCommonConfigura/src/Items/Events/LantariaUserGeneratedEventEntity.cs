/*
 * Event entity that links a user-generated event definition to a configuration node. Name and data
 * domain are read from the definition, the type is always UserGenerated, and source entities
 * default to an empty sequence. The static PersistanceDefinition stores the entity as a reference
 * made of its configuration node and definition id, and restores it by searching that node's event
 * entities for the first one whose DefinitionId matches.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events.Definition;
using ch.AlraBex.Lantaria.Persistance.Definitions.Types;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Events
{
    [ProtoContract(AsReferenceDefault = true)]
    public class LantariaUserGeneratedEventEntity : LantariaProvidedEventEntity, ILantariaUserGeneratedEventEntity
    {
        #region Fields

        /// <summary>
        /// Name and DataDomain read through this field, so it must be set by the second constructor
        /// or by deserialization before either is used.
        /// </summary>
        [ProtoMember(1)]
        private readonly LantariaUserGeneratedEventDefinition _definition = null;
        /// <summary>
        /// No constructor here assigns it, so SourceEntities stays empty unless deserialization
        /// supplies a value.
        /// </summary>
        [ProtoMember(2)]
        private readonly IEnumerable<ILantariaEntity> _sourceEntities = Enumerable.Empty<ILantariaEntity>();

        #endregion

        #region Implementation of ILantariaEventEntity

        /// <inheritdoc />
        public override Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition => PersistanceDefinition;
        
        /// <inheritdoc />
        public override string Name => _definition.Name;

        /// <inheritdoc />
        public override LantariaEventType Type => LantariaEventType.UserGenerated;

        /// <inheritdoc />
        public override DataDomain DataDomain => _definition.DataDomain;

        /// <inheritdoc />
        public override IEnumerable<ILantariaEntity> SourceEntities => _sourceEntities;

        #endregion

        #region Constructors

        // used for deserialisation
        public LantariaUserGeneratedEventEntity() { }

        /// <summary>
        /// Creates a new instance of the <see cref="LantariaUserGeneratedEventEntity" /> class.
        /// </summary>
        /// <param name="configurationNode">The event configuration node.</param>
        /// <param name="definition">The event definition.</param>
        public LantariaUserGeneratedEventEntity(IConfigurationNode configurationNode, LantariaUserGeneratedEventDefinition definition)
            : base(definition.Id, configurationNode)
        {
            _definition = definition;
        }

        #endregion

        /// <inheritdoc />
        protected override T GetDefinition<T>()
        {
            // The cast goes through object, so a T the definition cannot be cast to throws
            // InvalidCastException at runtime.
            return (T)(object)_definition;
        }


        #region Persistance Definitions
        
        /// <summary>
        /// The second lambda ignores its second argument. Restoring uses First, so it throws
        /// InvalidOperationException when no event entity in the node has the stored id, and the
        /// cast throws if the match is not a LantariaUserGeneratedEventEntity.
        /// </summary>
        public static readonly ProvidedElementDefinition<LantariaUserGeneratedEventEntity, IConfigurationNode, Guid> PersistanceDefinition
                   = new ProvidedElementDefinition<LantariaUserGeneratedEventEntity, IConfigurationNode, Guid>(
                       nameof(LantariaUserGeneratedEventEntity),
                       (entity => entity.ConfigurationNode),
                       (entity, _) => entity.DefinitionId,
                       (node, guid) => (LantariaUserGeneratedEventEntity)node.EventEntities.First(e => e.DefinitionId.Equals(guid)));
        #endregion Persistance Definitions
    }
}
