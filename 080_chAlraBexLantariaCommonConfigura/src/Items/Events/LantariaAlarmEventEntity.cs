/*
 * Represents the system-generated event entity that belongs to an alarm. Rather than storing its
 * own fields, its persistence definition keeps the owning configuration node and the definition
 * id. On load it finds the entity again among that node's event entities. The only source entity
 * it reports is the alarm's data entity.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events.Definition;
using ch.AlraBex.Lantaria.Persistance.Definitions.Types;
using ProtoBuf;

[ProtoContract(AsReferenceDefault = true)]
public class LantariaAlarmEventEntity : LantariaSystemGeneratedEventEntity, ILantariaAlarmEventEntity
{
    #region Serialization

    /// <summary>
    /// Serialized as protobuf field 1.
    /// </summary>
    [ProtoMember(1)]
    private readonly IAlarm m_alarm;

	/// <summary>
	/// Resolution uses First, so it throws InvalidOperationException when the node has no event
	/// entity with that definition id. The cast throws when the match is of another type.
	/// </summary>
	public static readonly ProvidedElementDefinition<LantariaAlarmEventEntity, IConfigurationNode, Guid> PersistanceDefinition =
	new ProvidedElementDefinition<LantariaAlarmEventEntity, IConfigurationNode, Guid>(nameof(LantariaAlarmEventEntity), 
		(LantariaAlarmEventEntity entity) => entity.ConfigurationNode,
		(entity, node) => entity.DefinitionId,
		(node, guid) => (LantariaAlarmEventEntity)node.EventEntities.First(e => e.DefinitionId.Equals(guid))
		);
	public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition => PersistanceDefinition;

    #endregion
    #region Public Properties

    /// <summary>
    /// Hides the base member; yields null when the base node is not an IAlarm.
    /// </summary>
    public IAlarm ConfigurationNode => base.ConfigurationNode as IAlarm;

    #endregion

    #region Overrides of LantariaSystemGeneratedEventEntity

	public override LantariaEventType Type => LantariaEventType.Alarm;

	/// <summary>
	/// Throws NullReferenceException if m_alarm was never set, for example after the parameterless
	/// constructor without deserialization.
	/// </summary>
	public override IEnumerable<ILantariaEntity> SourceEntities => new[] { m_alarm.DataEntity };

    #endregion

    #region Constructors (internal only for serializabillity)

    public LantariaAlarmEventEntity()
        : base()
    {
        // for serialization
    }

    #endregion

    #region Constructors / Destructor


    public LantariaAlarmEventEntity(LantariaSystemGeneratedEventDefinition definition, IAlarm alarm)
        : base(definition, alarm)
    {
        // This check runs only after the base constructor has already received the alarm.
        if (alarm == null) throw new ArgumentNullException(nameof(alarm));
        m_alarm = alarm;
    }

    #endregion
}
