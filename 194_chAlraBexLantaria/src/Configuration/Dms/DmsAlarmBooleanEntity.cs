/*
 * Turns one limit of a real-time network alarm into a boolean entity, so a single alarm can yield
 * several entities that differ in limit and DefinitionId. Persistence saves the alarm and the id,
 * and on load finds the entity among the alarm's BooleanEntities by that id. The limit feeds the
 * name, the display identifier and the activity test. The alarm supplies the configuration node,
 * the scalar component and the device.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Definitions.Types;
using System;
using System.Linq;

namespace ch.AlraBex.Lantaria.Configuration.Dms;

/// <summary>
/// Boolean with a value true when the <see cref="DmsScalarComponent"/> data alarm is raised and false
/// if not.
/// </summary>
public class DmsAlarmBooleanEntity : DmsBooleanEntity
{
    #region Fields

    /// <summary>
    /// The description for <see cref="DmsAlarmBooleanEntity"/> objects.
    /// </summary>
    public static readonly ProvidedElementDefinition<DmsAlarmBooleanEntity,
                                                     IDmsRealTimeNetworkAlarm,
                                                     Guid> PersistanceDefinition =
        new("DmsAlarmBooleanEntity",
            entity => entity.Alarm,
            (entity, node) => entity.DefinitionId,
            (node, guid) => (DmsAlarmBooleanEntity) node.BooleanEntities.First(e => e.DefinitionId == guid));

    private readonly Guid _definitionId;
    private readonly IDmsRealTimeNetworkAlarm _alarm;
    /// <summary>
    /// Decides activity together with the alarm: IsActive is true only when the alarm is active and
    /// this limit is not disabled on it, so an active alarm with a disabled limit gives false.
    /// </summary>
    private readonly AlarmBooleanEntityLimit _limit;

    #endregion

    #region IConfigurationPersistable Members

    /// <see cref="IPersistable.ElementDefinition"/>
    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    #endregion

    #region IDefinedObject Members

    /// <inheritdoc />
    public override Guid DefinitionId => _definitionId;

    #endregion

    #region IDefinitionCapableObject Members

    /// <see cref="IDefinitionCapableObject.ScalarComponent"/>
    public IDmsScalarComponent ScalarComponent => Alarm?.ScalarComponent;

    /// <see cref="IDefinitionCapableObject.Alarm"/>
    public IDmsRealTimeNetworkAlarm Alarm => _alarm;

    #endregion

    #region IDmsBooleanEntity Members

    /// <inheritdoc />
    public override IConfigurationNode ConfigurationNode => Alarm;

    /// <summary>
    /// The limit of the alarm.
    /// </summary>
    public AlarmBooleanEntityLimit Limit => _limit;

    /// <inheritdoc />
    public override string Name => Limit.ToLocalizedString() + " " + Properties.Resources.DmsAlarmBooleanEntity_NameSuffix;

    /// <inheritdoc />
    public override string SerializationDisplayedIdentifier => Alarm.GetStringHierarchy(ConfigurationView.Hardware, true) + " : " + Limit.ToLocalizedString();

    /// <inheritdoc />
    public override bool IsActive => Alarm.IsActive && !Alarm.IsLimitDisabled(Limit);

    #endregion

    #region IBooleanEntity Members

    /// <inheritdoc />
    public override IDevice Device => this.Alarm.DataEntity.ProcessingBlock.Module;

    #endregion

    #region Constructors

    /// <summary>
    /// Leaves the alarm unset. ScalarComponent then returns null through its null-conditional read,
    /// while IsActive, Device and SerializationDisplayedIdentifier throw until the fields are
    /// filled.
    /// </summary>
    internal DmsAlarmBooleanEntity()
        : base(Properties.Resources.DmsAlarmBooleanEntity_TypeName)
    {
    }

    internal DmsAlarmBooleanEntity(IDmsRealTimeNetworkAlarm alarm, AlarmBooleanEntityLimit limit, Guid definitionId)
        : base(Properties.Resources.DmsAlarmBooleanEntity_TypeName)
    {
        // Null is rejected because the members other than ScalarComponent dereference the alarm
        // without a check.
        _alarm = alarm ?? throw new ArgumentNullException(nameof(alarm));
        _limit = limit;
        _definitionId = definitionId;
    }

    #endregion
}
