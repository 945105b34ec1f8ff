/*
 * Configures one pole-gap group: one data entity per pole, an optional fixed-limit alarm, an
 * output id and the full display range for its values. The display range comes either from custom
 * values or from defaults that depend on the parent. Under a Layer parent the defaults are zero
 * and the processing block's nominal airgap. Under other parents they come from the parent's
 * single rotor or flux signature entity. Most parent-facing members forward to ConcreteParent.
 * Assigning Parent sets ChildMeasurementId, and the static persistence definition lists which
 * properties are saved and loaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.DataEntities.PhysicalQuantityProvider;
using ch.AlraBex.Lantaria.Configuration.Hydro.Configuration.Validation;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Hydro;

public sealed class HydroPoleGapGroup : ConfigurationNode, IAlarmsOwner, IPoleGapGroup
{
    #region Properties

    #region Display

    /// <summary>
    /// Raw custom bounds as stored and persisted. The public getters never return these directly;
    /// they pass them through GetMatchingPhysicalValue together with the current PhysicalQuantity
    /// and the matching default.
    /// </summary>
    private PhysicalValue _minFullDisplayValue;
    private PhysicalValue _maxFullDisplayValue;

    public bool UseCustomFullDisplayValues { get; set; }

    public PhysicalValue CustomMaxFullDisplayValue
    {
        get => GetMatchingPhysicalValue(_maxFullDisplayValue, PhysicalQuantity, q => DefaultMaxFullDisplayValue);
        set => _maxFullDisplayValue = value;
    }

    public PhysicalValue CustomMinFullDisplayValue
    {
        get => GetMatchingPhysicalValue(_minFullDisplayValue, PhysicalQuantity, q => DefaultMinFullDisplayValue);
        set => _minFullDisplayValue = value;
    }

    /// <summary>
    /// The default applies when the custom flag is off or when the custom value resolves to null.
    /// For example, with the flag on and a null custom max, DefaultMaxFullDisplayValue is returned.
    /// </summary>
    public PhysicalValue MaxFullDisplayValue => (UseCustomFullDisplayValues ? CustomMaxFullDisplayValue : null) ?? DefaultMaxFullDisplayValue;

    public PhysicalValue MinFullDisplayValue => (UseCustomFullDisplayValues ? CustomMinFullDisplayValue : null) ?? DefaultMinFullDisplayValue;

    public PhysicalValue DefaultMinFullDisplayValue
    {
        get
        {
            // Under a Layer parent the minimum is zero in the quantity's default unit. It is null
            // when no quantity is known, although PhysicalQuantity itself throws if there are no
            // pole entities.
            if (Equals(ConcreteParent.InnerNodeType, HydroConfigurationNodeTypeProvider.Layer))
            {
                return PhysicalQuantity is not null ? new PhysicalValue(0f, PhysicalQuantity.DefaultUnit, true) : null;
            }
            // Otherwise the parent fills a dictionary of its HydroRotorDataEntity entities keyed
            // by Guid. Single then requires exactly one rotor-signature or flux-probe-signature
            // entity; finding none or several throws InvalidOperationException.
            var entities = new Dictionary<Guid, HydroRotorDataEntity>();
            ConcreteParent.GetEntities(entities);
            return entities.Select(d => d.Value).Single(d =>
                                                            {
                                                                return d.MeasurementIdentifier == HydroGlobalProvider.DataEntityProbeRotorSignatureMeasurementId ||
                                                                       d.MeasurementIdentifier == HydroGlobalProvider.DataEntityFluxProbeSignatureMeasurementId;
                                                            }).MinFullDisplayValue;
        }
    }

    public PhysicalValue DefaultMaxFullDisplayValue
    {
        get
        {
            if (Equals(ConcreteParent.InnerNodeType, HydroConfigurationNodeTypeProvider.Layer))
            {
                // Under a Layer parent the maximum is the processing block's nominal airgap. It is
                // used only if its units group equals this group's quantity; otherwise null is
                // returned and MaxFullDisplayValue ends up null as well.
                var nominalAirgap = GetProcessingBlock()
                    .NominalAirgap;
                return nominalAirgap is not null && (PhysicalQuantity is not null && nominalAirgap.Unit.UnitsGroup.Equals(PhysicalQuantity.UnitsGroup)) ? nominalAirgap : null;
            }
            // Same single-signature lookup as the minimum, but over HydroDataEntity entities.
            var entities = new Dictionary<Guid, HydroDataEntity>();
            ConcreteParent.GetEntities(entities);
            return entities.Select(d => d.Value).Single(d =>
                                                            {
                                                                return d.MeasurementIdentifier == HydroGlobalProvider.DataEntityProbeRotorSignatureMeasurementId ||
                                                                       d.MeasurementIdentifier == HydroGlobalProvider.DataEntityFluxProbeSignatureMeasurementId;
                                                            }).MaxFullDisplayValue;
        }
    }

    #endregion

    public HydroFixedLimitAlarm FixedLimitAlarm
    {
        get => GetValue<HydroFixedLimitAlarm>();
        set => SetValue(value);
    }

    /// <summary>
    /// The attribute is only metadata; the initializer is what actually sets the value to true.
    /// </summary>
    [DefaultValue(true)]
    public bool UseAutoUserId { get; set; } = true;

    public ItemCollection<HydroPoleGapGroupPoleDataEntity> HydroDataEntities
    {
        get => GetValue<ItemCollection<HydroPoleGapGroupPoleDataEntity>>();
        set => SetValue(value);
    }

    public string CustomUserId { get; set; }
    public Guid ChildMeasurementId { get; set; }

    /// <summary>
    /// Yields an empty sequence when no alarm is set, otherwise a sequence with just that alarm.
    /// </summary>
    public IEnumerable<IAlarm> Alarms => FixedLimitAlarm == null ? new List<IAlarm>(0) : [FixedLimitAlarm];

    /// <summary>
    /// Derived from the first pole entity's measurement identifier, so it throws on an empty
    /// collection. The custom display getters and the Layer default minimum all depend on this
    /// property.
    /// </summary>
    public PhysicalQuantity PhysicalQuantity => PhysicalQuantityProvider.Instance.GetPhysicalQuantity(HydroDataEntities.First()
                                                                                                                       .MeasurementIdentifier);

    [DependsOnProperty(nameof(Parent))]
    public IPoleGapGroupOwner ConcreteParent => GetValue<IPoleGapGroupOwner>();

    #endregion

    #region ctor

    /// <summary>
    /// The collection must exist before InitializeDefaultValues, because UpdatePoleDataEntities
    /// reads and fills it. Name is assigned last so that it overrides the resource name set during
    /// initialization.
    /// </summary>
    public HydroPoleGapGroup(int poleCount,
                             string defaultName)
    {
        HydroDataEntities = new ItemCollection<HydroPoleGapGroupPoleDataEntity>();
        InitializeDefaultValues(poleCount);
        Name = defaultName;
    }

    /// <summary>
    /// Leaves the group with no pole entities and without the defaults the other constructor sets.
    /// </summary>
    public HydroPoleGapGroup()
    {
        HydroDataEntities = new ItemCollection<HydroPoleGapGroupPoleDataEntity>();
    }

    /// <summary>
    /// Used by the persistence factory to rebuild a node with a known id; properties are then
    /// filled from the persisted definitions.
    /// </summary>
    public HydroPoleGapGroup(Guid id)
        : base(id)
    {
        HydroDataEntities = new ItemCollection<HydroPoleGapGroupPoleDataEntity>();
    }

    #endregion

    /// <summary>
    /// Uses the root's colour when the node is attached to a root, otherwise the level's own
    /// colour.
    /// </summary>
    public Color GetSeverityColor(SeverityLevel level)
    {
        return Root?.GetSeverityColor(level) ?? level.GetColor();
    }

    public string GetSeverityName(SeverityLevel level,
                                  bool appendValue)
    {
        return Root?.GetSeverityName(level, appendValue) ?? level.GetName(appendValue);
    }

    /// <summary>
    /// Resizes the pole list to newPoleCount. Example: poles 1–4 with a new count of 2 removes
    /// poles 3 and 4; a new count of 6 appends poles 5 and 6. New numbers start after Count, so
    /// this assumes the existing poles are numbered 1..Count. A count of zero removes every pole.
    /// </summary>
    public void UpdatePoleDataEntities(int newPoleCount)
    {
        var entitiesToRemove = new List<HydroPoleGapGroupPoleDataEntity>();
        // Sorting by PoleNumber ensures the highest-numbered poles are dropped. ToArray fixes the
        // selection before the collection is changed.
        foreach (var pole in HydroDataEntities.OrderBy(d => d.PoleNumber)
                                              .Skip(newPoleCount)
                                              .ToArray())
        {
            entitiesToRemove.Add(pole);
            // Each removed pole is also unregistered from the parent, so removals need a parent.
            // The constructor path only adds poles and never reaches this line.
            ConcreteParent.RemoveReference(pole);
        }

        HydroDataEntities.RemoveRange(entitiesToRemove.ToArray());

        var nextPoleNumber = HydroDataEntities.Count;
        var entitiesToAdd = new List<HydroPoleGapGroupPoleDataEntity>();
        for (; nextPoleNumber < newPoleCount; nextPoleNumber++)
        {
            // New poles get the pole-N gap measurement and one-based numbers.
            entitiesToAdd.Add(new HydroPoleGapGroupPoleDataEntity(new MeasurementTypeIdentifier(HydroGlobalProvider.DataEntityProbePoleNGapMeasurementId)) {PoleNumber = nextPoleNumber + 1});
        }

        HydroDataEntities.AddRange(entitiesToAdd.ToArray());
    }

    public HydroProcessingBlockBase GetProcessingBlock()
    {
        return ConcreteParent.GetProcessingBlock();
    }

    #region Implementation of IHydroDataEntityParent

    /// <summary>
    /// The group's own node type is exposed to its child entities as their inner node type.
    /// </summary>
    public ConfigurationNodeType InnerNodeType => NodeType;

    IPoint IHydroDataEntityParent.Point => ConcreteParent.Point;

    int IHydroDataEntityParent.PointCount => ConcreteParent.PointCount;

    /// <summary>
    /// Output id is the resource default while UseAutoUserId is on, else the user's custom text.
    /// </summary>
    public string OutputId => UseAutoUserId ? AutoOutputId : CustomUserId;

    /// <summary>
    /// Looked up by ChildMeasurementId, which InitMeasurementId sets only once a parent is
    /// assigned.
    /// </summary>
    public int SortIndex => HydroGlobalProvider.DataEntitiesSortOrder[ChildMeasurementId];

    public string AutoOutputId => Properties.Resources.DefaultPoleGapGroupOutputId;

    IEnumerable<ILantariaEntity> IHydroDataEntityParent.SourcesEntities => ConcreteParent.SourcesEntities;

    /// <summary>
    /// The first rotor data entity among the parent's children, or null when there is none.
    /// </summary>
    public IDataEntity SourceDataEntity => ConcreteParent.GetChildren()
                                                                               .OfType<HydroRotorDataEntity>()
                                                                               .FirstOrDefault();

    /// <summary>
    /// Entity queries are answered by the parent, so child entities see the parent's entities, not
    /// this group's.
    /// </summary>
    void IHydroDataEntityParent.GetEntities<T>(Dictionary<Guid, T> entities)
    {
        ConcreteParent.GetEntities(entities);
    }

    IScalarDataEntity IHydroDataEntityParent.GetSpeedReference()
    {
        return ConcreteParent.GetSpeedReference();
    }

    ISamplingSettings IHydroDataEntityParent.GetSamplingSettings()
    {
        return ConcreteParent.GetSamplingSettings();
    }

    PhysicalValue IHydroDataEntityParent.GetSamplingDuration()
    {
        return ConcreteParent.GetSamplingDuration();
    }

    #endregion

    /// <summary>
    /// Custom bounds are copied through their public getters, so the copy receives resolved values.
    /// Those may be defaults, which also makes the default lookups run against the source's parent.
    /// </summary>
    protected override void CopyFrom(ConfigurationNode sourceNode,
                                     ConfigCloneManager cloneManager)
    {
        base.CopyFrom(sourceNode, cloneManager);
        if (sourceNode is HydroPoleGapGroup source)
        {
            UseCustomFullDisplayValues = source.UseCustomFullDisplayValues;
            if (source.CustomMaxFullDisplayValue != null)
            {
                CustomMaxFullDisplayValue = source.CustomMaxFullDisplayValue.Clone();
            }

            if (source.CustomMinFullDisplayValue != null)
            {
                CustomMinFullDisplayValue = source.CustomMinFullDisplayValue.Clone();
            }

            // The alarm and the pole entities go through the clone manager so it can track the
            // source-to-clone mapping. The clones are appended to whatever poles this node already
            // holds.
            FixedLimitAlarm = cloneManager.GetClone(source.FixedLimitAlarm);
            foreach (var clonedDataEntity in source.HydroDataEntities)
            {
                HydroDataEntities.Add(cloneManager.GetClone(clonedDataEntity));
            }

            IsDisabled = source.IsDisabled;
            CustomUserId = source.CustomUserId;
            ChildMeasurementId = source.ChildMeasurementId;
            UseAutoUserId = source.UseAutoUserId;
        }
    }

    /// <summary>
    /// The alarm sits outside GetChildren, so its ids are renewed here explicitly; a missing alarm
    /// is skipped.
    /// </summary>
    public override void RenewIds()
    {
        base.RenewIds();
        FixedLimitAlarm.DoIfNotNull(a => a.RenewIds());
    }

    protected override void GetParents(List<IConfigurationNode> parents)
    {
        base.GetParents(parents);
        // The typed parent is appended after whatever the base adds.
        parents.Add(ConcreteParent);
    }

    protected override void ValidateNode(ValidationResultCollection results)
    {
        base.ValidateNode(results);
        // Name and OutputId are each checked by a ContainsStringValidator built from the auto
        // output id. Failures are reported as activation errors with their own placeholder
        // messages.
        ConfigurationValidable.ValidateProperty(this, l => l.Name, ValidationResultLevel.ActivationError, HydroValidationResultMessageProvider.PoleGapGroupNameMissingPlaceHolder, nameof(Name), new ContainsStringValidator<HydroPoleGapGroup>(AutoOutputId), results);
        ConfigurationValidable.ValidateProperty(this, l => l.OutputId, ValidationResultLevel.ActivationError, HydroValidationResultMessageProvider.PoleGapGroupOutputIdMissingPlaceHolder, nameof(OutputId), new ContainsStringValidator<HydroPoleGapGroup>(AutoOutputId), results);
    }

    /// <summary>
    /// Only pole entities count as children; the alarm is not listed. The null check covers any
    /// point at which the collection is unset.
    /// </summary>
    protected override void GetChildren(List<IConfigurationNode> children)
    {
        if (HydroDataEntities is not null)
        {
            foreach (var poleGapGroup in HydroDataEntities)
            {
                children.Add(poleGapGroup);
            }
        }
    }

    protected override void HandleAfterNewValueSet<T>(string propertyName,
                                                      T previousValue,
                                                      T newValue)
    {
        // The base handling runs first; the measurement id is then re-derived on every Parent
        // change.
        base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
        if (propertyName == nameof(Parent))
        {
            InitMeasurementId();
        }
    }

    private void InitializeDefaultValues(int poleCount)
    {
        // Defaults are set before the poles are created.
        InitializePoleGapGroupValues();
        UpdatePoleDataEntities(poleCount);
    }

    private void InitializePoleGapGroupValues()
    {
        Name = Properties.Resources.DefaultPoleGapGroupName;
        // The custom id starts equal to the auto id, so switching UseAutoUserId off does not
        // change OutputId right away.
        CustomUserId = Properties.Resources.DefaultPoleGapGroupOutputId;
        Description = string.Empty;
        IsDisabled = false;
        FixedLimitAlarm = new HydroFixedLimitAlarm();
        UseCustomFullDisplayValues = false;
    }

    private void InitMeasurementId()
    {
        // With no parent the measurement id is left as it was.
        if (ConcreteParent is null)
        {
            return;
        }
        // Parent node types missing from PoleGapGroupsChild are rejected with
        // NotSupportedException, not ignored.
        if (!HydroGlobalProvider.PoleGapGroupsChild.ContainsKey(ConcreteParent.InnerNodeType))
        {
            throw new NotSupportedException(nameof(HydroGlobalProvider.PoleGapGroupsChild));
        }
        ChildMeasurementId = HydroGlobalProvider.PoleGapGroupsChild[ConcreteParent.InnerNodeType];
    }

    protected override ConfigurationNodeType NodeType => HydroConfigurationNodeTypeProvider.HydroPolesGapsGroup;

    /// <summary>
    /// Reads ConcreteParent.Point, so evaluating this needs a parent.
    /// </summary>
    public override ActivationState ActivationState => DetermineActivationState(IsDisabled, Parent, ConcreteParent.Point);

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    #region Persistance

    /// <summary>
    /// The custom bounds are persisted through their backing fields, so stored values round-trip as
    /// entered, not as resolved by the getters. Pole entities are added one at a time through the
    /// collection definition. Loading builds nodes with the Guid constructor and chains to the base
    /// node's definition.
    /// </summary>
    public new static readonly PersistedElementDefinition<HydroPoleGapGroup> PersistanceDefinition = new(
        nameof(HydroPoleGapGroup),
        new IPropertyDefinition<HydroPoleGapGroup>[]
        {
            new ObjectDefinition<HydroPoleGapGroup, bool>(nameof(UseCustomFullDisplayValues), n => n.UseCustomFullDisplayValues, (n,
                                                                                                                                v) => n.UseCustomFullDisplayValues = v,
                                                          true),
            new ObjectDefinition<HydroPoleGapGroup, PhysicalValue>(nameof(CustomMaxFullDisplayValue), n => n._maxFullDisplayValue, (n,
                                                                                                                                    v) => n._maxFullDisplayValue = v,
                                                                   true),
            new ObjectDefinition<HydroPoleGapGroup, PhysicalValue>(nameof(CustomMinFullDisplayValue), n => n._minFullDisplayValue, (n,
                                                                                                                                    v) => n._minFullDisplayValue = v,
                                                                   true),
            new ObjectDefinition<HydroPoleGapGroup, HydroFixedLimitAlarm>(nameof(FixedLimitAlarm), n => n.FixedLimitAlarm, (n,
                                                                                                                            v) => n.FixedLimitAlarm = v,
                                                                          true),
            new CollectionDefinition<HydroPoleGapGroup, HydroPoleGapGroupPoleDataEntity>(nameof(HydroDataEntities), n => n.HydroDataEntities, (n,
                                                                                                                                               d) => n.HydroDataEntities.Add(d),
                                                                                         (n,
                                                                                          d) => n.HydroDataEntities.Remove(d),
                                                                                         true),
            new ObjectDefinition<HydroPoleGapGroup, string>(nameof(CustomUserId), n => n.CustomUserId, (n,
                                                                                                        v) => n.CustomUserId = v,
                                                            true),
            new ObjectDefinition<HydroPoleGapGroup, bool>(nameof(UseAutoUserId), n => n.UseAutoUserId, (n,
                                                                                                        v) => n.UseAutoUserId = v,
                                                          true)
        }, id => new HydroPoleGapGroup(id), ConfigurationNode.PersistanceDefinition);

    #endregion
}
