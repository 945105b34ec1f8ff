/*
 * Models an alarm event that records a move from one severity level to another, keeping the two
 * levels as protobuf fields next to the state held by the system-generated base item.
 * GetParameters, an override of the base, puts the data entity's display name and the two severity
 * names in front of any caller parameters. Both formatters reach the data entity through the alarm
 * entity's configuration node, and they fall back when any link in that chain is null. Clone
 * rebuilds the item with the same configuration, time stamp, severities and parameters, and takes
 * the last update, comment, persisted flag and acknowledgment it is given.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using ch.AlraBex.Lantaria.Localization;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events.Definition;
using ch.AlraBex.Lantaria.ObjectDefinition;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Definitions.Types;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

[ProtoContract]
public class LantariaAlarmEventItem : LantariaSystemGeneratedEventItem, ILantariaAlarmEventItem
{
    [ProtoMember(1)]
    private readonly SeverityLevel m_severityFrom = default;

    [ProtoMember(2)]
    private readonly SeverityLevel m_severityTo = default;

    #region ILantariaAlarmEventItem Members

    public override LantariaEventType Type => LantariaEventType.Alarm;

    public ILantariaAlarmEventEntity Configuration
    {
        get { return GetConfiguration<ILantariaAlarmEventEntity>(); }
        set { SetConfiguration(value); }
    }

    public SeverityLevel SeverityFrom => m_severityFrom;

    public SeverityLevel SeverityTo => m_severityTo;

    #endregion ILantariaAlarmEventItem Members

    /// <summary>
    /// Lets protobuf-net create an empty instance whose severity fields are then filled from
    /// serialized data.
    /// </summary>
    private LantariaAlarmEventItem()
    {
    }

    /// <summary>
    /// Full constructor used by Clone. The base receives the comment before isPersisted, which is a
    /// different order from this signature.
    /// </summary>
    public LantariaAlarmEventItem(ILantariaAlarmEventEntity entity, DateTime timeStamp, DateTime lastUpdate, bool isPersisted, 
        SeverityLevel severityFrom, SeverityLevel severityTo, string comment = null, params string[] parameters)
        : base(entity, timeStamp, lastUpdate, comment, isPersisted, parameters)
    {
        m_severityFrom = severityFrom;
        m_severityTo = severityTo;
    }

    /// <summary>
    /// Shorter constructor that leaves last update, comment and the persisted flag for the base
    /// constructor to decide.
    /// </summary>
    public LantariaAlarmEventItem(ILantariaAlarmEventEntity entity, DateTime timeStamp, SeverityLevel severityFrom, SeverityLevel severityTo, params string[] parameters)
        : base(entity, timeStamp, parameters)
    {
        m_severityFrom = severityFrom;
        m_severityTo = severityTo;
    }

    protected override ILantariaEventItem Clone(DateTime newLastUpdate, string comment, ILantariaEventAcknowledgment acknowledgment, bool isPersisted)
    {
        // The constructor has no acknowledgment parameter, so the initializer sets it after
        // construction. Without it, a clone made by Clone(acknowledgment) would lose the
        // acknowledgment.
        return new LantariaAlarmEventItem(GetConfiguration<ILantariaAlarmEventEntity>(), TimeStamp, newLastUpdate, isPersisted, SeverityFrom, SeverityTo, comment, Parameters)
               {
                   Acknowledgment = acknowledgment
               };
    }

    protected override string[] GetParameters(string[] originalParameters)
    {
        // Capacity is the three fixed entries plus the caller's count. For example,
        // originalParameters ["x"] gives capacity 4 and the result [name, from, to, "x"], and null
        // gives just the three fixed entries.
        List<string> parameters = new(3 + (originalParameters?.Length ?? 0))
        {
            GetFormattedDataEntityName(),
            GetFormattedSeverityLevel(SeverityFrom),
            GetFormattedSeverityLevel(SeverityTo)
        };

        if (originalParameters != null)
            parameters.AddRange(originalParameters);

        return parameters.ToArray();
    }

    private string GetFormattedDataEntityName()
    {
        if (TryGetDataEntity(out IDataEntity dataEntity))
            return string.IsNullOrEmpty(dataEntity.Name) ? $"{dataEntity.Type.Name}{ResourceStrings.Get(113994)}{dataEntity.Id}{ResourceStrings.Get(111200)}" : dataEntity.Name;

        return string.Empty;
    }

    private string GetFormattedSeverityLevel(SeverityLevel level)
    {
        // Uses the data entity's own name for the level when one is reachable. Otherwise it uses
        // the level's generic name.
        return TryGetDataEntity(out IDataEntity dataEntity) ? dataEntity.GetSeverityName(level, false) : level.GetName(false);
    }

    private bool TryGetDataEntity(out IDataEntity dataEntity)
    {
        dataEntity = null;
        // The out value stays null and the result is false when Configuration, its
        // ConfigurationNode or that node's DataEntity is null. The assignment inside the condition
        // gives the out value.
        return Configuration?.ConfigurationNode != null && (dataEntity = Configuration.ConfigurationNode.DataEntity) != null;
    }
}
