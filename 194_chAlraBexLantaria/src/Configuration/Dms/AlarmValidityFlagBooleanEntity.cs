/*
 * Exposes a real-time network alarm's validity as a boolean entity whose state all comes from the
 * alarm it is built on. The persistence definition stores an entity as its owning alarm plus its
 * DefinitionId, and restores it by searching that alarm's BooleanEntities for the matching id.
 * IsActive, ConfigurationNode and Device all read through the alarm; Device walks from the alarm's
 * data entity to the processing block's module.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Definitions.Types;
using System;
using System.Linq;

namespace ch.AlraBex.Lantaria.Configuration.Dms;

/// <summary>
/// Boolean with a value true when the <see cref="IDmsRealTimeNetworkAlarm"/> data is valid and
/// false if not.
/// </summary>
public class AlarmValidityFlagBooleanEntity : DmsBooleanEntity
{
    #region Fields

    /// <summary>
    /// The description for <see cref="AlarmValidityFlagBooleanEntity"/> objects.
    /// </summary>
    public static readonly ProvidedElementDefinition<AlarmValidityFlagBooleanEntity,
                                                     IDmsRealTimeNetworkAlarm,
                                                     Guid> PersistanceDefinition =
        new("DmsAlarmBooleanEntity",
            entity => entity.Alarm,
            (entity, node) => entity.DefinitionId,
            (node, guid) => (AlarmValidityFlagBooleanEntity) node.BooleanEntities.First(e => e.DefinitionId == guid));

    /// <summary>
    /// Key matched by the persistence lookup. First takes the first entity with this id and throws
    /// InvalidOperationException when none matches, so ids must be distinct within the alarm's
    /// BooleanEntities.
    /// </summary>
    private readonly Guid _definitionId;
    private readonly IDmsRealTimeNetworkAlarm _alarm;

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

    /// <see cref="IDefinitionCapableObject.Alarm"/>
    public IDmsRealTimeNetworkAlarm Alarm => _alarm;

    #endregion

    #region IDmsBooleanEntity Members

    /// <inheritdoc />
    public override IConfigurationNode ConfigurationNode => _alarm;

    /// <inheritdoc />
    public override string Name => Properties.Resources.AlarmValidity_Name;

    /// <inheritdoc />
    public override string SerializationDisplayedIdentifier => _alarm.GetStringHierarchy(ConfigurationView.Hardware, true) + " : " + base.TypeName;

    /// <inheritdoc />
    public override bool IsActive => _alarm.IsActive;

    #endregion

    #region IBooleanEntity Members

    /// <inheritdoc />
    public override IDevice Device => _alarm.DataEntity.ProcessingBlock.Module;

    #endregion

    #region Constructors

    /// <summary>
    /// Leaves the alarm unset, so every alarm-backed member throws until deserialization fills the
    /// fields.
    /// </summary>
    internal AlarmValidityFlagBooleanEntity()
        : base(Properties.Resources.DmsAlarmValidityFlagBooleanEntity_TypeName)
    {
    }

    internal AlarmValidityFlagBooleanEntity(IDmsRealTimeNetworkAlarm alarm, Guid definitionId)
        : base(Properties.Resources.DmsAlarmValidityFlagBooleanEntity_TypeName)
    {
        // Null is rejected here because each alarm-backed member dereferences the alarm without a
        // check.
        _alarm = alarm ?? throw new ArgumentNullException(nameof(alarm));
        _definitionId = definitionId;
    }

    #endregion
}
