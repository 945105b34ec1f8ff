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

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

/// <summary>
/// Direct data entity for the X Tran DMS implementation.
/// </summary>
public class DmsXtranDirectDataEntity : DmsXtranDataEntity, IDmsWaveformDataEntity, IDirectWaveformDataEntity
{
    /// <summary>
    /// Holds the waveform point data entity.
    /// </summary>
    private WaveformPointDataEntity _waveformPointDataEntity;

    /// <summary>
    /// The persistance definition.
    /// </summary>
    public static readonly PersistedElementDefinition<DmsXtranDirectDataEntity> PersistanceDefinition =
        new PersistedElementDefinition<DmsXtranDirectDataEntity>(
            StringTable.Get(18077),
            new IPropertyDefinition<DmsXtranDirectDataEntity>[]
            {
                new ObjectDefinition<DmsXtranDirectDataEntity, DirectDataQueryMode>(
                    StringTable.Get(18013),
                    n => n.QueryMode,
                    (n, v) => n.QueryMode = v,
                    true),
            },
            id => new DmsXtranDirectDataEntity(id),
            DmsXtranDataEntity.PersistanceDefinition,
            null);

    /// <summary>
    /// Gets the type of the configuration node.
    /// Overrides the node type to prevent a generation of new styled (Sub Id based) parented property values.
    /// This requires an existing Id and is thus not supported for device owned data entities (maybe redesign data entity/tree/property definition concept).
    /// </summary>
    /// <value>
    /// The type of the node.
    /// </value>
    protected override ConfigurationNodeType NodeType
    {
        // Fixed node type for direct entities, so no sub id based parented property values are
        // generated.
        get
        {
            return DmsConfigurationNodeTypeProvider.DmsXtranDirectDataEntity;
        }
    }

    /// <summary>
    /// Gets or sets the query mode.
    /// </summary>
    /// <value>
    /// The query mode.
    /// </value>
    public DirectDataQueryMode QueryMode
    {
        // Persisted through the definition above; set by the constructor taking a query mode,
        // otherwise left at the enum default.
        get; set;
    }

    /// <summary>
    /// Gets the name.
    /// </summary>
    /// <value>
    /// The name.
    /// </value>
    public override string Name
    {
        // Derived from the secondary path waveform's name; when the parent or that waveform is
        // missing, null is passed to the helper.
        get { return DirectWaveformDataEntityHelper.GetDataEntityName(WaveformParent?.SecondaryPathWaveform?.Name); }
        set { }
    }

    /// <summary>
    /// Gets the description.
    /// </summary>
    /// <value>
    /// The description.
    /// </value>
    public override string Description
    {
        // Null when the parent or the secondary path waveform is missing; assignments are ignored.
        get { return WaveformParent?.SecondaryPathWaveform?.Description; }
        set { }
    }

    /// <summary>
    /// Gets the waveform parent.
    /// </summary>
    /// <value>
    /// The waveform parent.
    /// </value>
    [DependsOnProperty("Parent")]
    public IDmsXtranDirectDataEntityParent WaveformParent
    {
        // Resolved from the parent node; every waveform related property below returns null or a
        // fallback when this is null.
        get { return GetValue<IDmsXtranDirectDataEntityParent>(StringTable.Get(18094)); }
    }

    /// <summary>
    /// Gets the waveform point data entity.
    /// </summary>
    /// <value>
    /// The waveform point data entity.
    /// </value>
    public WaveformPointDataEntity WaveformPointDataEntity
    {
        get
        {
            // Created once and reused so its SubId stays stable for GetSubDataEntity lookups.
            if (null == _waveformPointDataEntity)
            {
                _waveformPointDataEntity = new WaveformPointDataEntity(this);
            }

            return _waveformPointDataEntity;
        }
    }

    /// <summary>
    /// Gets the BooleanEntities from this data entity.
    /// </summary>
    /// <value>
    /// The BooleanEntities.
    /// </value>
    public override IEnumerable<IBooleanEntity> BooleanEntities
    {
        get { return Enumerable.Empty<IBooleanEntity>(); }
    }

    /// <summary>
    /// Gets the element definition.
    /// </summary>
    /// <value>
    /// The element definition.
    /// </value>
    public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition
    {
        get
        {
            return PersistanceDefinition;
        }
    }

    /// <summary>
    /// Gets the number of points contained by this waveform.
    /// </summary>
    /// <value>
    /// The point count.
    /// </value>
    public int PointCount
    {
        // -1 marks the absence of a parent, as distinct from a real count of zero.
        get { return WaveformParent?.PointCount ?? -1; }
    }

    /// <summary>
    /// Gets the maximum recommended (full scale) value of the physical quantity associated with this waveform.
    /// For DMS <see cref="MaxFullDisplayValue" /> always equals to <see cref="DefaultMaxFullDisplayValue" />
    /// </summary>
    /// <value>
    /// The maximum recommended (full scale) value of the physical quantity associated with this waveform.
    /// </value>
    public PhysicalValue MaxFullDisplayValue
    {
        // Direct entities have no user override, so the effective maximum is always the default
        // taken from the parent.
        get { return DefaultMaxFullDisplayValue; }
    }

    /// <summary>
    /// Gets the minimum recommended (full scale) value of the physical quantity associated with this waveform.
    /// For DMS <see cref="MinFullDisplayValue" /> always equals to <see cref="DefaultMinFullDisplayValue" />
    /// </summary>
    /// <value>
    /// The minimum recommended (full scale) value of the physical quantity associated with this waveform.
    /// </value>
    public PhysicalValue MinFullDisplayValue
    {
        get { return DefaultMinFullDisplayValue; }
    }

    /// <summary>
    /// Gets the maximum recommended (full scale) value of the physical quantity associated with this waveform.
    /// </summary>
    /// <value>
    /// The maximum recommended (full scale) value of the physical quantity associated with this waveform.
    /// </value>
    public PhysicalValue DefaultMaxFullDisplayValue
    {
        get { return WaveformParent?.DefaultMaxFullDisplayValue; }
    }

    /// <summary>
    /// Gets the minimum recommended (full scale) value of the physical quantity associated with this waveform.
    /// </summary>
    /// <value>
    /// The minimum recommended (full scale) value of the physical quantity associated with this waveform.
    /// </value>
    public PhysicalValue DefaultMinFullDisplayValue
    {
        get { return WaveformParent?.DefaultMinFullDisplayValue; }
    }

    /// <summary>
    /// Gets the sampling settings.
    /// </summary>
    /// <value>
    /// The sampling settings.
    /// </value>
    public DmsSamplingSettings Sampling
    {
        // Null without a parent. The SamplingDuration implementation below then returns null.
        get { return WaveformParent?.Sampling; }
    }

    ISamplingSettings IDynamicDataEntity.Sampling
    {
        get { return Sampling; }
    }

    PhysicalValue IWaveformDataEntity.SamplingDuration
    {
        get
        {
            // A zero rate returns null rather than dividing by zero and producing infinity.
            if (Sampling == null || Sampling.Rate.Equals(0f))
            {
                return null;
            }

            switch (Sampling.Mode)
            {
                case SamplingMode.FixedFrequency:
                    // Duration is points divided by rate; for example 1024 points at 2048 per
                    // second give 0.5 s.
                    return new PhysicalValue((PointCount * 1.0f) / Sampling.Rate, SystemUnitsProvider.Units.Second, true);
                case SamplingMode.OrderTracked:
                    // In tracked mode the same ratio is expressed in revolutions; for example 512
                    // points at 128 per revolution give 4 revolutions. Without a parent the count
                    // is -1, giving a negative value.
                    return new PhysicalValue((PointCount * 1.0f) / Sampling.Rate, SystemUnitsProvider.Units.TrackedTimeRevolution, true);
            }

            // Any sampling mode other than Time or Tracked is rejected.
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Gets the type of the data.
    /// </summary>
    /// <value>
    /// The type of the data.
    /// </value>
    public override DataType DataType
    {
        get { return DataType.Waveform; }
    }

    /// <summary>
    /// Gets the <see cref="PhysicalQuantity"/> of this data entity.
    /// </summary>
    /// <value>
    /// The physical quantity.
    /// </value>
    public override PhysicalQuantity PhysicalQuantity
    {
        get { return WaveformParent?.PhysicalQuantity; }
    }

    /// <summary>
    /// Gets the rectifier used for the measured data entity.
    /// X Tran devices do only provide waveform which are normally already rectified.
    /// So the first supported waveform should already have the correct rectification applied.
    /// </summary>
    /// <value>
    /// Rectifier, null in case of not used.
    /// </value>
    public override Rectifier MeasuredDataRectifier
    {
        // Null because the waveforms delivered by the device are taken as they are, with no
        // further rectification.
        get { return null; }
    }

    /// <summary>
    /// Gets the waveform point, which provides generic access to sub waveforms via <see cref="IPoint.FindWaveform"/>.
    /// </summary>
    /// <value>
    /// The waveform point.
    /// </value>
    public override IPoint Point
    {
        get { return WaveformParent?.Point; }
    }

    /// <summary>
    /// Gets the sub entities.
    /// </summary>
    /// <value>
    /// The sub entities.
    /// </value>
    public override IEnumerable<IDataEntity> SubEntities
    {
        get
        {
            // The point entity is the only sub entity and must keep matching GetSubDataEntity.
            return new[]
            {
                WaveformPointDataEntity,
            };
        }
    }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is disabled.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance is disabled; otherwise, <c>false</c>.
    /// </value>
    public override bool IsDisabled
    {
        // Disabled only when the secondary path waveform explicitly says so; a missing parent or
        // waveform reads as enabled.
        get { return WaveformParent?.SecondaryPathWaveform?.IsDisabled == true; }
        set { }
    }

    #region Construction

    /// <summary>
    /// Dms data entities are created when the engine channels and the derived channel are instantiated.
    /// Data entities created via the configuration editor will be ignored and removed when
    /// pushing the configuration to the engine.
    /// </summary>
    internal DmsXtranDirectDataEntity()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="DmsXtranDirectDataEntity"/> class.
    /// </summary>
    /// <param name="queryMode">The query mode.</param>
    public DmsXtranDirectDataEntity(DirectDataQueryMode queryMode)
    {
        // The query mode is persisted, so this value survives a save and reload.
        QueryMode = queryMode;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="DmsXtranDirectDataEntity" /> class.
    /// Only used for persisting.
    /// </summary>
    /// <param name="id">The identifier.</param>
    internal DmsXtranDirectDataEntity(Guid id)
        : base(id)
    {
    }

    PhysicalQuantity IWaveformDataEntity.GetTimePhysicalQuantity(SamplingMode samplingMode)
    {
        // Maps the sampling mode to the quantity of the time axis; it is kept in step with the
        // units used by SamplingDuration.
        switch (samplingMode)
        {
            case SamplingMode.FixedFrequency:
                return SystemUnitsProvider.PhysicalQuantities.Time;
            case SamplingMode.OrderTracked:
                return SystemUnitsProvider.PhysicalQuantities.TrackedTime;
            default:
                throw new NotSupportedException();
        }
    }

    #endregion Construction

    /// <summary>
    /// Gets the sub data entity.
    /// </summary>
    /// <typeparam name="T">The type of sub data entity.</typeparam>
    /// <param name="subId">The sub identifier.</param>
    /// <returns>The sub data entity, null when there is no such entity.</returns>
    public override T GetSubDataEntity<T>(Guid subId)
    {
        // Only the single point sub entity can be resolved; any other sub id returns null.
        if (subId != WaveformPointDataEntity.SubId)
        {
            return null;
        }

        return WaveformPointDataEntity as T;
    }

    /// <summary>
    /// Gets all boolean data entities.
    /// </summary>
    /// <typeparam name="TBooleanEntity">The type of the boolean entity.</typeparam>
    /// <param name="list">The list.</param>
    /// <param name="filter">The filter.</param>
    public override void GetBooleanEntities<TBooleanEntity>(List<TBooleanEntity> list, Predicate<TBooleanEntity> filter)
    {
        // A null filter keeps every entry; with no boolean entities nothing is ever added.
        list.AddRange(BooleanEntities.OfType<TBooleanEntity>().Where(input => filter == null || filter(input)));
    }

    /// <summary>
    /// Determines whether this node is hidden for the specified view.
    /// </summary>
    /// <param name="view">The view.</param>
    /// <returns>
    ///   <c>true</c> if this node is hidden for the specified view otherwise, <c>false</c>.
    /// </returns>
    /// <remarks>The direct waveform is always hidden.</remarks>
    public override bool IsHidden(ConfigurationView view)
    {
        // Hidden in every view regardless of the argument.
        return true;
    }

    /// <summary>
    /// Gets the processing block, <c>null</c> if not existing.
    /// </summary>
    /// <typeparam name="T">The type of the processing block.</typeparam>
    /// <returns>The processing block.</returns>
    protected override T GetProcessingBlock<T>()
    {
        return WaveformParent?.GetProcessingBlock<T>();
    }

    /// <summary>
    /// Gets the speed reference of this data entity.
    /// </summary>
    /// <returns>
    /// The speed reference of this data entity.
    /// </returns>
    protected override IScalarDataEntity GetSpeedReference()
    {
        return WaveformParent?.GetSpeedReference();
    }

    /// <summary>
    /// Gets the parents.
    /// </summary>
    /// <param name="parents">The parents.</param>
    protected override void GetParents(List<IConfigurationNode> parents)
    {
        // The waveform parent is the only parent and is added only when present; no base parents
        // are included.
        WaveformParent.DoIfNotNull(parents.Add);
    }

    /// <summary>
    /// Fills the meta data.
    /// </summary>
    /// <param name="collection">The collection.</param>
    protected override void FillMetaData(MetaDataCollection collection)
    {
        // Waveform specific metadata is added on top of the input channel metadata from the base.
        base.FillMetaData(collection);
        collection.Add(DmsMetaData.SamplingMode);
        collection.Add(DmsMetaData.Bandwidth);
        collection.Add(DmsMetaData.WaveformResolution);
    }
}
