/*
 * Abstract Hydro shape entity that wraps a source waveform entity. Its type, domain, device,
 * rectifier, speed and rate properties forward to TypedSourceDataEntity, with fixed fallbacks when
 * no source is set, and its link, severity and time-quantity methods forward to the source
 * directly. The source link is the one persisted property, and it is redirected to the cloned
 * source when a configuration is copied. The entity also owns one lazily created
 * WaveformPointDataEntity, which is its only sub-entity and the answer GetSubDataEntity gives for
 * the matching id.
 */
namespace ch.AlraBex.Lantaria.Configuration.Hydro;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.MetaData;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

public abstract class HydroShapeDataEntity : HydroWaveformDataEntity
{
    private WaveformPointDataEntity _waveformPointDataEntity;

    /// <summary>
    /// Persists only the TypedSourceDataEntity reference on top of the waveform base definition.
    /// There is no factory because the class is abstract, and subclasses supply their own.
    /// </summary>
    public static readonly PersistedElementDefinition<HydroShapeDataEntity> PersistanceDefinition =
        new PersistedElementDefinition<HydroShapeDataEntity>(
            nameof(HydroShapeDataEntity),
            new IPropertyDefinition<HydroShapeDataEntity>[]
            {
                new ObjectDefinition<HydroShapeDataEntity, IWaveformDataEntity>(
                    "TypedSourceDataEntity",
              	    n => n.TypedSourceDataEntity,
                    (n, v) => n.TypedSourceDataEntity = v,
                    false
                )
            },
            HydroWaveformDataEntity.PersistanceDefinition
        );

    protected override ConfigurationNodeType NodeType => HydroConfigurationNodeTypeProvider.HydroShape;

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <summary>
    /// Casts the parent on each access, throwing InvalidCastException if the parent is not an
    /// IHydroProbeBase.
    /// </summary>
    public IHydroProbeBase Probe => (IHydroProbeBase)Parent;

    /// <summary>
    /// Always a one-element sequence; when no source is set, its single element is null.
    /// </summary>
    public override IEnumerable<ILantariaEntity> SourceEntities => new IWaveformDataEntity[] { TypedSourceDataEntity };

    public IWaveformDataEntity TypedSourceDataEntity
    {
        get { return GetValue<IWaveformDataEntity>("TypedSourceDataEntity"); }
        set { SetValue(value, "TypedSourceDataEntity"); }
    }

    public override IScalarDataEntity SpeedReference => TypedSourceDataEntity?.SpeedReference;

    /// <summary>
    /// With no source set, this falls back to Waveform, and the properties below fall back to an
    /// Undefined domain, an Unknown device and a zero update rate. The rectifiers and the speed
    /// reference become null.
    /// </summary>
    public override DataType DataType => TypedSourceDataEntity?.DataType ?? DataType.Waveform;

    public override DataDomain DataDomain => TypedSourceDataEntity?.DataDomain ?? DataDomain.Undefined;

    public override DeviceType DeviceType => TypedSourceDataEntity?.DeviceType ?? DeviceType.Unknown;

    public override Rectifier PreferredRectifier => TypedSourceDataEntity?.PreferredRectifier;

    public override Rectifier MeasuredDataRectifier => TypedSourceDataEntity?.MeasuredDataRectifier;

    public override string AutoUserId
    {
        get
        {
            StringBuilder stringBuilder = new StringBuilder("Shape");

            var shapeEntities = ProcessingBlock?.GetEntities<HydroShapeDataEntity>().Values.ToList();

            if (shapeEntities?.Count > 1)
            {
                // Numbering works as in the scalar entity: with two shape entities and this one
                // first, the result is "Shape01".
                stringBuilder.Append((shapeEntities.IndexOf(this) + 1).ToString("00"));
            }

            return stringBuilder.ToString();
        }
    }

    public override TimeSpan QuickestUpdateRate => TypedSourceDataEntity?.QuickestUpdateRate ?? TimeSpan.Zero;

    public WaveformPointDataEntity WaveformPointDataEntity
    {
        get
        {
            // Created on first use and cached, so SubEntities and GetSubDataEntity hand out the
            // same instance.
            if (_waveformPointDataEntity == null)
            {
                _waveformPointDataEntity = new WaveformPointDataEntity(this);
            }

            return _waveformPointDataEntity;
        }
    }

    public override IEnumerable<IDataEntity> SubEntities => new WaveformPointDataEntity[] { WaveformPointDataEntity };

    protected HydroShapeDataEntity(MeasurementTypeIdentifier measurementTypeIdentifier)
        : base(measurementTypeIdentifier) { }

    protected HydroShapeDataEntity(Guid id)
        : base(id) { }

    /// <summary>
    /// Unlike the properties above, these delegations require a source to be set; a null
    /// TypedSourceDataEntity makes them throw NullReferenceException.
    /// </summary>
    public override bool IsSynchronizedWith(IDataEntity other)
    {
        return TypedSourceDataEntity.IsSynchronizedWith(other);
    }

    public override IEnumerable<T> GetLinkedDataEntities<T>(DataEntityLink link)
    {
        return TypedSourceDataEntity.GetLinkedDataEntities<T>(link);
    }

    public override IEnumerable<T> GetLinkedDataEntities<T>(DataEntityLink link, Predicate<T> filter)
    {
        return TypedSourceDataEntity.GetLinkedDataEntities<T>(link, filter);
    }

    public override Color GetSeverityColor(SeverityLevel level)
    {
        return TypedSourceDataEntity.GetSeverityColor(level);
    }

    public override string GetSeverityName(SeverityLevel level, bool appendValue)
    {
        return TypedSourceDataEntity.GetSeverityName(level, appendValue);
    }

    public override PhysicalQuantity GetTimePhysicalQuantity(SamplingMode samplingMode)
    {
        return TypedSourceDataEntity.GetTimePhysicalQuantity(samplingMode);
    }

    public override T GetSubDataEntity<T>(Guid subId)
    {
        if (subId == WaveformPointDataEntity.SubId)
            return WaveformPointDataEntity as T;

        return null;
    }

    protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
    {
        base.CopyFrom(sourceNode, cloneManager);

        HydroShapeDataEntity hydroShapeDataEntity = sourceNode as HydroShapeDataEntity;

        if (hydroShapeDataEntity != null)
        {
            // The source link is redirected to the clone manager's copy of the source waveform
            // only when the clone origin is not itself a HydroShape node. Otherwise this method
            // leaves TypedSourceDataEntity untouched.
            if (cloneManager.Origin.Is(HydroConfigurationNodeTypeProvider.HydroShape) == false)
            {
                if (hydroShapeDataEntity.TypedSourceDataEntity != null)
                {
                    TypedSourceDataEntity = cloneManager.GetClone<IWaveformDataEntity>(
                        hydroShapeDataEntity.TypedSourceDataEntity
                    );
                }
            }
        }
    }
}
