/*
 * Models a two-component vector measurement built on the Xtran static data entity. It holds an
 * amplitude component (X) and a phase component (Y), and each component has its own list of
 * validity-flag boolean entities. Both constructors call Initialize, which creates the components
 * and then their flag entities. Output numbers, physical quantities and default display ranges
 * come from EntityOwner, and each falls back to -1, an empty array or null when no owner is set.
 * The two optional fixed-limit alarms are persisted, cloned, re-identified, exposed as children
 * and searched for boolean entities together with the flags.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.StateEntitiesOwner;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
  public class DmsXtranVectorDataEntity : DmsXtranStaticDataEntity, IDmsVectorDataEntity, IAlarmStateEntityOwner, IDmsPhaseExtractedDataOwnerDataEntity
  {
    private IDmsScalarComponent _amplitudeScalarComponent;
    private readonly List<IBooleanEntity> _amplitudeBooleanEntities = new List<IBooleanEntity>();
    private IDmsScalarComponent _phaseScalarComponent;
    private readonly List<IBooleanEntity> _phaseBooleanEntities = new List<IBooleanEntity>();
    private static readonly Guid _amplitudeGuid = new Guid(StringTable.Get(28024));
    private static readonly Guid _phaseGuid = new Guid(StringTable.Get(27941));
    /// <summary>
    /// The persistence definition adds the two alarm objects as properties, builds instances
    /// through the Guid constructor, and chains to the static data entity's definition so inherited
    /// properties persist as well.
    /// </summary>
    public static readonly PersistedElementDefinition<DmsXtranVectorDataEntity> PersistanceDefinition = new PersistedElementDefinition<DmsXtranVectorDataEntity>(StringTable.Get(27906), new IPropertyDefinition<DmsXtranVectorDataEntity>[2] { new ObjectDefinition<DmsXtranVectorDataEntity, DmsXtranAmplitudeFixedLimitsAlarm>(StringTable.Get(27363), dataEntity => dataEntity.AmplitudeFixedLimitsAlarm, (dataEntity, amplitudeFixedLimitsAlarm) => dataEntity.AmplitudeFixedLimitsAlarm = amplitudeFixedLimitsAlarm, true), new ObjectDefinition<DmsXtranVectorDataEntity, DmsXtranPhaseFixedLimitsAlarm>(StringTable.Get(27333), dataEntity => dataEntity.PhaseFixedLimitsAlarm, (dataEntity, phaseFixedLimitsAlarm) => dataEntity.PhaseFixedLimitsAlarm = phaseFixedLimitsAlarm, true) }, id => new DmsXtranVectorDataEntity(id), DmsXtranStaticDataEntity.PersistanceDefinition);

    protected override ConfigurationNodeType NodeType => DmsConfigurationNodeTypeProvider.DmsXtranVectorDataEntity;

    /// <summary>
    /// The amplitude output is the primary one, and the value is -1 while no owner is attached.
    /// </summary>
    protected override int PrimaryOutputNumber => this.EntityOwner?.AmplitudeOutputNumber ?? -1;

    public override DataType DataType => DataType.Vector;

    /// <summary>
    /// Union drops duplicates, so an entity that appears in both lists is yielded once.
    /// </summary>
    public override IEnumerable<IBooleanEntity> BooleanEntities => this._amplitudeBooleanEntities.Union(_phaseBooleanEntities);

    public bool AmplitudeRealTimeNetworkBroadcastEnabled => this.IsUsedOnRealTimeNetwork(this._amplitudeScalarComponent);

    public bool PhaseRealTimeNetworkBroadcastEnabled => this.IsUsedOnRealTimeNetwork(this._phaseScalarComponent);

    public DmsXtranAmplitudeFixedLimitsAlarm AmplitudeFixedLimitsAlarm
    {
      get => this.GetValue<DmsXtranAmplitudeFixedLimitsAlarm>(StringTable.Get(22563));
      set => this.SetValue<DmsXtranAmplitudeFixedLimitsAlarm>(value, StringTable.Get(23010));
    }

    public DmsXtranPhaseFixedLimitsAlarm PhaseFixedLimitsAlarm
    {
      get => this.GetValue<DmsXtranPhaseFixedLimitsAlarm>(StringTable.Get(22912));
      set => this.SetValue<DmsXtranPhaseFixedLimitsAlarm>(value, StringTable.Get(22830));
    }

    public override IEnumerable<IAlarm> SpecificAlarms
    {
      get
      {
        // A new list is built on each read, so adding to the result leaves the base alarms
        // unaffected; null alarms are skipped.
        List<IAlarm> specificAlarms = new List<IAlarm>(base.SpecificAlarms);
        this.AmplitudeFixedLimitsAlarm.DoIfNotNull<DmsXtranAmplitudeFixedLimitsAlarm>(new Action<DmsXtranAmplitudeFixedLimitsAlarm>(specificAlarms.Add));
        this.PhaseFixedLimitsAlarm.DoIfNotNull<DmsXtranPhaseFixedLimitsAlarm>(new Action<DmsXtranPhaseFixedLimitsAlarm>(specificAlarms.Add));
        return specificAlarms;
      }
    }

    /// <summary>
    /// These phase properties are null when there is no owner, because the null-conditional
    /// operator short-circuits the whole call.
    /// </summary>
    public PhysicalQuantity PhasePhysicalQuantity => this.EntityOwner?.GetPhysicalQuantity(this.EntityOwner.PhaseOutputNumber);

    public Rectifier PhasePreferredRectifier => this.EntityOwner?.GetMeasuredDataRectifier(this.EntityOwner.PhaseOutputNumber);

    public Rectifier PhaseMeasuredDataRectifier => this.EntityOwner?.GetMeasuredDataRectifier(this.EntityOwner.PhaseOutputNumber);

    public PhysicalValue PhaseMaxFullDisplayValue => this.EntityOwner?.GetDefaultMaxFullDisplayValue(this.EntityOwner.PhaseOutputNumber);

    public PhysicalValue PhaseMinFullDisplayValue => this.EntityOwner?.GetDefaultMinFullDisplayValue(this.EntityOwner.PhaseOutputNumber);

    public PhysicalValue XMaxFullDisplayValue => this.MaxFullDisplayValue;

    /// <summary>
    /// The range is symmetric around zero: a maximum of 10 gives a minimum of -10. It is null when
    /// no maximum is set.
    /// </summary>
    public PhysicalValue XMinFullDisplayValue
    {
      get
      {
        if (!(this.MaxFullDisplayValue == null))
          return this.MaxFullDisplayValue * -1f;
        return null;
      }
    }

    public PhysicalValue YMaxFullDisplayValue => this.MaxFullDisplayValue;

    public PhysicalValue YMinFullDisplayValue
    {
      get
      {
        if (!(this.MaxFullDisplayValue == null))
          return this.MaxFullDisplayValue * -1f;
        return null;
      }
    }

    /// <summary>
    /// The order is amplitude then phase, matching the indices 0 and 1 the components receive in
    /// Initialize.
    /// </summary>
    public override IEnumerable<IDmsScalarComponent> ScalarComponents => new IDmsScalarComponent[]
    {
      this._amplitudeScalarComponent,
      this._phaseScalarComponent
    };

    public override IDmsScalarComponent AmplitudeScalarComponent => this._amplitudeScalarComponent;

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    public IDmsScalarComponent PhaseScalarComponent => this._phaseScalarComponent;

    /// <summary>
    /// This gives two entries, amplitude then phase, when an owner exists, and an empty array
    /// otherwise.
    /// </summary>
    public override int[] UsedOutputNumbers
    {
      get
      {
        if (this.EntityOwner != null)
          return new int[2]
          {
            this.EntityOwner.AmplitudeOutputNumber,
            this.EntityOwner.PhaseOutputNumber
          };
        return new int[0];
      }
    }

    /// <summary>
    /// Both constructors must run Initialize, because the components and flag lists are not
    /// persisted state and are rebuilt for every instance.
    /// </summary>
    public DmsXtranVectorDataEntity() => this.Initialize();

    internal DmsXtranVectorDataEntity(Guid id)
      : base(id)
    {
      this.Initialize();
    }

    public override void RenewIds()
    {
      base.RenewIds();
      // The alarms are owned children, so they receive fresh ids along with this node.
      this.AmplitudeFixedLimitsAlarm.DoIfNotNull<DmsXtranAmplitudeFixedLimitsAlarm>(a => a.RenewIds());
      this.PhaseFixedLimitsAlarm.DoIfNotNull<DmsXtranPhaseFixedLimitsAlarm>(a => a.RenewIds());
    }

    /// <summary>
    /// Results are appended in a fixed order: amplitude flags, then the amplitude alarm's entities,
    /// then phase flags, then the phase alarm's. A null filter accepts everything.
    /// </summary>
    public override void GetBooleanEntities<TBooleanEntity>(List<TBooleanEntity> list, Predicate<TBooleanEntity> filter)
    {
      list.AddRange(_amplitudeBooleanEntities.OfType<TBooleanEntity>().Where<TBooleanEntity>(input => filter == null || filter(input)));
      this.AmplitudeFixedLimitsAlarm?.GetBooleanEntities<TBooleanEntity>(list, filter);
      list.AddRange(_phaseBooleanEntities.OfType<TBooleanEntity>().Where<TBooleanEntity>(input => filter == null || filter(input)));
      this.PhaseFixedLimitsAlarm?.GetBooleanEntities<TBooleanEntity>(list, filter);
    }

    protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
    {
      base.CopyFrom(sourceNode, cloneManager);
      // A source of another type gets the base copy and nothing more.
      if (!(sourceNode is DmsXtranVectorDataEntity xtranVectorDataEntity))
        return;
      // The alarm is replaced by the clone manager's counterpart of the source alarm, and a null
      // source alarm clears this one.
      this.AmplitudeFixedLimitsAlarm = xtranVectorDataEntity.AmplitudeFixedLimitsAlarm != null ? cloneManager.GetClone<DmsXtranAmplitudeFixedLimitsAlarm>(xtranVectorDataEntity.AmplitudeFixedLimitsAlarm) : null;
      this.PhaseFixedLimitsAlarm = xtranVectorDataEntity.PhaseFixedLimitsAlarm != null ? cloneManager.GetClone<DmsXtranPhaseFixedLimitsAlarm>(xtranVectorDataEntity.PhaseFixedLimitsAlarm) : null;
    }

    protected override void GetChildren(List<IConfigurationNode> children)
    {
      base.GetChildren(children);
      // The alarms are listed after the base children, and only when they are present.
      this.AmplitudeFixedLimitsAlarm.DoIfNotNull<DmsXtranAmplitudeFixedLimitsAlarm>(new Action<DmsXtranAmplitudeFixedLimitsAlarm>(children.Add));
      this.PhaseFixedLimitsAlarm.DoIfNotNull<DmsXtranPhaseFixedLimitsAlarm>(new Action<DmsXtranPhaseFixedLimitsAlarm>(children.Add));
    }

    private void Initialize()
    {
      // The components have to exist before InitializeBooleanEntities runs, because the flag
      // entities are bound to them.
      this._amplitudeScalarComponent = new DmsXtranScalarComponent(this, 0, new Func<DmsXtranStaticDataEntity, int>(this.ExtractAmplitudeOutputNumber), DmsXtranVectorDataEntity._amplitudeGuid, ScalarComponentDimension.X);
      this._phaseScalarComponent = new DmsXtranScalarComponent(this, 1, new Func<DmsXtranStaticDataEntity, int>(DmsXtranVectorDataEntity.ExtractPhaseOutputNumber), DmsXtranVectorDataEntity._phaseGuid, ScalarComponentDimension.Y);
      this.InitializeBooleanEntities();
    }

    /// <summary>
    /// The value is -1 when the entity has no owner, so the component never dereferences a null
    /// owner.
    /// </summary>
    private static int ExtractPhaseOutputNumber(DmsXtranStaticDataEntity e) => e.EntityOwner.DoIfNotNull<IDmsXtranDataEntityOwner, int>(ex => ex.PhaseOutputNumber, -1);

    private int ExtractAmplitudeOutputNumber(DmsXtranStaticDataEntity e) => e.EntityOwner.DoIfNotNull<IDmsXtranDataEntityOwner, int>(ex => ex.AmplitudeOutputNumber, -1);

    private void InitializeBooleanEntities()
    {
      // The amplitude and phase lists are filled by the same helper, each with its own component
      // and its own set of sixteen names.
      DmsXtranStaticDataEntity.InitializeValidityFlagBooleanEntities(_amplitudeBooleanEntities, this._amplitudeScalarComponent, StringTable.Get(22241), StringTable.Get(22187), StringTable.Get(22160), StringTable.Get(22141), StringTable.Get(22106), StringTable.Get(22023), StringTable.Get(22473), StringTable.Get(21662), StringTable.Get(21536), StringTable.Get(21994), StringTable.Get(21830), StringTable.Get(21768), StringTable.Get(21092), StringTable.Get(21021), StringTable.Get(21498), StringTable.Get(21366));
      DmsXtranStaticDataEntity.InitializeValidityFlagBooleanEntities(_phaseBooleanEntities, this._phaseScalarComponent, StringTable.Get(21343), StringTable.Get(21252), StringTable.Get(20705), StringTable.Get(20686), StringTable.Get(20651), StringTable.Get(20624), StringTable.Get(20605), StringTable.Get(20570), StringTable.Get(20487), StringTable.Get(20972), StringTable.Get(20951), StringTable.Get(20852), StringTable.Get(28140), StringTable.Get(28105), StringTable.Get(28086), StringTable.Get(28051));
    }
  }
}
