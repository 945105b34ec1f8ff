/*
 * Models a waveform data entity whose quantity, point, sampling, display range and processing
 * blocks come from a waveform parent looked up through GetValue. Each of these values falls back
 * to null, -1 or default when the parent is absent. The entity has no boolean entities of its own.
 * It exposes one lazily created waveform point sub-entity, and that same instance serves
 * SubEntities and GetSubDataEntity. The sampling mode decides both the duration unit and the time
 * quantity, and modes other than fixed frequency and order tracked throw.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.MetaData;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
  public class DmsXtranWaveformDataEntity : DmsXtranDataEntity, IDmsWaveformDataEntity
  {
    private WaveformPointDataEntity _waveformPointDataEntity;
    public static readonly PersistedElementDefinition<DmsXtranWaveformDataEntity> PersistanceDefinition = new PersistedElementDefinition<DmsXtranWaveformDataEntity>(StringTable.Get(27354), new IPropertyDefinition<DmsXtranWaveformDataEntity>[0], id => new DmsXtranWaveformDataEntity(id), DmsXtranDataEntity.PersistanceDefinition);

    protected override ConfigurationNodeType NodeType => DmsConfigurationNodeTypeProvider.DmsXtranWaveformDataEntity;

    [DependsOnProperty("Parent")]
    public IDmsXtranWaveformDataEntityParent WaveformParent => this.GetValue<IDmsXtranWaveformDataEntityParent>(StringTable.Get(27347));

    public WaveformPointDataEntity WaveformPointDataEntity
    {
      get
      {
        // The point entity is created on first access and then reused, so every caller sees one
        // instance bound to this entity.
        if (this._waveformPointDataEntity == null)
          this._waveformPointDataEntity = new WaveformPointDataEntity(this);
        return this._waveformPointDataEntity;
      }
    }

    public override IEnumerable<IBooleanEntity> BooleanEntities => Enumerable.Empty<IBooleanEntity>();

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <summary>
    /// The count is -1 without a parent. SamplingDuration does not reach this case, because a
    /// missing parent already makes Sampling null.
    /// </summary>
    public int PointCount => this.WaveformParent?.PointCount ?? -1;

    public PhysicalValue MaxFullDisplayValue => this.DefaultMaxFullDisplayValue;

    public PhysicalValue MinFullDisplayValue => this.DefaultMinFullDisplayValue;

    public PhysicalValue DefaultMaxFullDisplayValue => this.WaveformParent?.DefaultMaxFullDisplayValue;

    public PhysicalValue DefaultMinFullDisplayValue => this.WaveformParent?.DefaultMinFullDisplayValue;

    public DmsSamplingSettings Sampling => this.WaveformParent?.Sampling;

    ISamplingSettings IDynamicDataEntity.Sampling => this.Sampling;

    /// <summary>
    /// Duration is points divided by rate: 1024 points at 512 per unit gives 2 seconds, or 2
    /// revolutions when order based. A zero rate gives null instead of dividing by zero, and so
    /// does a missing parent.
    /// </summary>
    PhysicalValue IWaveformDataEntity.SamplingDuration
    {
      get
      {
        if (this.Sampling == null || this.Sampling.Rate.Equals(0.0f))
          return null;
        Unit unit;
        switch (this.Sampling.Mode)
        {
          case SamplingMode.FixedFrequency:
            unit = SystemUnitsProvider.Units.Second;
            break;
          case SamplingMode.OrderTracked:
            unit = SystemUnitsProvider.Units.TrackedTimeRevolution;
            break;
          default:
            throw new NotSupportedException();
        }
        // Multiplying by 1f forces floating-point division, so 1000 points at 512 gives about 1.95
        // rather than a truncated 1.
        return new PhysicalValue(PointCount * 1f / this.Sampling.Rate, unit, true);
      }
    }

    public override DataType DataType => DataType.Waveform;

    public override PhysicalQuantity PhysicalQuantity => this.WaveformParent?.PhysicalQuantity;

    public override Rectifier MeasuredDataRectifier => null;

    public override IPoint Point => this.WaveformParent?.Point;

    public override IEnumerable<IDataEntity> SubEntities
    {
      get => new WaveformPointDataEntity[1]
      {
        this.WaveformPointDataEntity
      };
    }

    public DmsXtranWaveformDataEntity()
    {
    }

    internal DmsXtranWaveformDataEntity(Guid id)
      : base(id)
    {
    }

    /// <summary>
    /// The mapping matches the units SamplingDuration picks: fixed frequency gives time, and order
    /// tracked gives tracked time.
    /// </summary>
    PhysicalQuantity IWaveformDataEntity.GetTimePhysicalQuantity(
      Common.Configuration.SamplingMode samplingMode)
    {
      switch (samplingMode)
      {
        case Common.Configuration.SamplingMode.FixedFrequency:
          return SystemUnitsProvider.PhysicalQuantities.Time;
        case Common.Configuration.SamplingMode.OrderTracked:
          return SystemUnitsProvider.PhysicalQuantities.TrackedTime;
        default:
          throw new NotSupportedException();
      }
    }

    public override T GetSubDataEntity<T>(Guid subId)
    {
      // Any other id gives default, and a T the point entity cannot be cast to gives null through
      // the as operator.
      if (!(subId == this.WaveformPointDataEntity.SubId))
        return default (T);
      return this.WaveformPointDataEntity as T;
    }

    public override void GetBooleanEntities<TBooleanEntity>(List<TBooleanEntity> list, Predicate<TBooleanEntity> filter)
    {
      // BooleanEntities is empty, so the list is left unchanged whatever the filter is.
      list.AddRange(this.BooleanEntities.OfType<TBooleanEntity>().Where<TBooleanEntity>(input => filter == null || filter(input)));
    }

    protected override T GetProcessingBlock<T>()
    {
      // Processing blocks are delegated to the parent, and the result is default when no parent is
      // attached.
      IDmsXtranWaveformDataEntityParent waveformParent = this.WaveformParent;
      if (waveformParent == null)
        return default (T);
      return waveformParent.GetProcessingBlock<T>();
    }

    protected override IScalarDataEntity GetSpeedReference() => this.WaveformParent?.GetSpeedReference();

    protected override void GetParents(List<IConfigurationNode> parents)
    {
      // The base implementation is not called, so the waveform parent, when present, is the only
      // parent reported.
      this.WaveformParent.DoIfNotNull<IDmsXtranWaveformDataEntityParent>(new Action<IDmsXtranWaveformDataEntityParent>(parents.Add));
    }

    protected override void FillMetaData(MetaDataCollection collection)
    {
      // The sampling mode, bandwidth and resolution entries are added after the base metadata.
      base.FillMetaData(collection);
      collection.Add(DmsMetaData.SamplingMode);
      collection.Add(DmsMetaData.Bandwidth);
      collection.Add(DmsMetaData.WaveformResolution);
    }
  }
}
