/*
 * A DMSxtran data entity with a single scalar output. It owns one amplitude scalar component, a
 * fixed set of validity-flag boolean entities built on that component, and an optional
 * fixed-limits alarm. Both constructors run Initialize, which creates the component with
 * ExtractOutputNumber as its getter, so the component always reports this entity's current
 * OutputNumber. OutputNumber falls back to the owner's first available output when the stored one
 * is not available, and to -1 when there is no owner or no output is available. The alarm is
 * included alongside the base behaviour in persistence, cloning, id renewal, reference removal,
 * child listing and boolean-entity queries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Definitions.Types;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

/// <summary>
/// DMS module scalar data entity
/// </summary>
public class DmsXtranScalarDataEntity : DmsXtranStaticDataEntity, IDmsScalarDataEntity
{
    private readonly List<IBooleanEntity> _booleanEntities = new List<IBooleanEntity>();

    /// <summary>
    /// This is the raw stored choice. Reads go through OutputNumber, which may substitute another
    /// output without changing this field.
    /// </summary>
    private int _outputNumber;
    private IDmsScalarComponent _scalarComponent;

    /// <summary>
    /// Passed as the component id, so the amplitude component has the same id in every instance of
    /// this entity.
    /// </summary>
    private static readonly Guid _amplitudeGuid = new Guid("251A624A-14A8-44AF-A022-43A148FA7C78");

    #region serialization .....

    /// <summary>
    /// Adds FixedLimitsAlarm and OutputNumber to the base definition. OutputNumber is read through
    /// its property, so the effective value, including any fallback, is what gets written.
    /// </summary>
    public static readonly PersistedElementDefinition<DmsXtranScalarDataEntity> PersistanceDefinition =
        new PersistedElementDefinition<DmsXtranScalarDataEntity>(
            "ScalarDataEntity",
            new IPropertyDefinition<DmsXtranScalarDataEntity>[]
            {
                new ObjectDefinition<DmsXtranScalarDataEntity, DmsXtranFixedLimitsAlarm>(
                    "FixedLimitsAlarm",
                    scalarDataEntity => scalarDataEntity.FixedLimitsAlarm,
                    (scalarDataEntity, fixedLimitsAlarm) => scalarDataEntity.FixedLimitsAlarm = fixedLimitsAlarm, true),
                new ObjectDefinition<DmsXtranScalarDataEntity, int>(
                    "OutputNumber",
                    scalarDataEntity => scalarDataEntity.OutputNumber,
                    (scalarDataEntity, outputNumber) => scalarDataEntity.OutputNumber = outputNumber, true)
            },
            id => new DmsXtranScalarDataEntity(id), DmsXtranStaticDataEntity.PersistanceDefinition);

    #endregion serialization .....

    #region Interface implementation .....

    /// <inheritdoc cref="DmsXtranStaticDataEntity.NodeType" />
    protected override ConfigurationNodeType NodeType => DmsConfigurationNodeTypeProvider.DmsXtranScalarDataEntity;

    /// <summary>
    /// The primary output follows the same fallback rules as OutputNumber.
    /// </summary>
    protected override int PrimaryOutputNumber => OutputNumber;

    /// <inheritdoc />
    public override DataType DataType => DataType.Scalar;

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    #region IScalarDataEntity

    public override IEnumerable<IBooleanEntity> BooleanEntities => _booleanEntities;

    #endregion IScalarDataEntity

    #region IDmsScalarDataEntity

    public DmsXtranFixedLimitsAlarm FixedLimitsAlarm
    {
        get => GetValue<DmsXtranFixedLimitsAlarm>("FixedLimitsAlarm");
        set => SetValue(value, "FixedLimitsAlarm");
    }

    /// <summary>
    /// Asks whether the single amplitude component is used on the real-time network.
    /// </summary>
    public virtual bool RealTimeNetworkBroadcastEnabled => IsUsedOnRealTimeNetwork(_scalarComponent);

    #endregion IDmsScalarDataEntity

    #endregion Interface implementation .....

    #region public properties ....

    public int OutputNumber
    {
        get
        {
            if (EntityOwner == null)
            {
                return -1;
            }

            // Example: with 5 stored and the owner offering only [2, 4], this returns 2. If the
            // owner offers nothing, it returns -1.
            if (!EntityOwner.IsCurrentlyAvailableOutputNumber(_outputNumber))
            {
                var availableOutputNumbers = EntityOwner.GetCurrentlyAvailableOutputNumbers();
                if (availableOutputNumbers.Length == 0)
                {
                    return -1;
                }

                return availableOutputNumbers[0];
            }

            return _outputNumber;
        }
        // Stores the value without checking it. Availability is only checked on read.
        set { _outputNumber = value; }
    }

    public override int[] UsedOutputNumbers
    {
        get
        {
            var outputNumber = OutputNumber;
            // The -1 sentinel becomes an empty array, so callers never see -1 here.
            return outputNumber == -1 ? new int[0] : new[] { outputNumber };
        }
    }

    /// <inheritdoc />
    public override IEnumerable<IAlarm> SpecificAlarms
    {
        get
        {
            if (FixedLimitsAlarm == null)
            {
                return base.SpecificAlarms;
            }

            // The fixed-limits alarm replaces the base alarms instead of being added to them.
            IEnumerable<IAlarm> result = new List<IAlarm>(1)
            {
                FixedLimitsAlarm
            };
            return result;
        }
    }

    /// <inheritdoc />
    public override IDmsScalarComponent AmplitudeScalarComponent => _scalarComponent;

    /// <summary>
    /// Always one element. Index 0 is what the component's persistence definition looks up.
    /// </summary>
    public override IEnumerable<IDmsScalarComponent> ScalarComponents => new[] { _scalarComponent };

    #endregion public properties ....

    #region private methods .....

    private void Initialize()
    {
        // Index 0 must stay in line with ScalarComponents, because components are found again by
        // index.
        _scalarComponent = new DmsXtranScalarComponent(this, 0, ExtractOutputNumber, _amplitudeGuid, ScalarComponentDimension.Scalar);
        InitializeBooleanEntities();
    }

    private int ExtractOutputNumber(DmsXtranStaticDataEntity e)
    {
        if (e is not DmsXtranScalarDataEntity scalarDataEntity)
        {
            // Thrown for any entity that is not a DmsXtranScalarDataEntity, null included.
            throw new ArgumentNullException(nameof(e));
        }

        return scalarDataEntity.OutputNumber;
    }

    private void InitializeBooleanEntities()
    {
        // Each name becomes a validity-flag boolean entity tied to the amplitude component and is
        // collected into _booleanEntities.
        InitializeValidityFlagBooleanEntities(_booleanEntities, _scalarComponent, "OK", "OVERALL", "ATTACK SPEED", "ATTACK RADIAL", "ATTACK AXIAL", "COVER SPEED", "COVER RADIAL", "COVER AXIAL", "GAP VOLTAGE", "GAP", "POSITION", "THRUST INCREASE", "SPEED INCREASE", "SPEED DECREASE", "ATTACK", "ATTACK PLUS");
    }

    #endregion private methods .....

    #region constructors ....

    public DmsXtranScalarDataEntity()
    {
        Initialize();
    }

    internal DmsXtranScalarDataEntity(Guid id) : base(id)
    {
        Initialize();
    }

    #endregion constructors ....

    #region base overrides ....

    /// <inheritdoc />
    public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
    {
        // The alarm is compared by reference. This entity is added to modifiedObjects only once.
        if (objToRemove is DmsXtranFixedLimitsAlarm && FixedLimitsAlarm != null && FixedLimitsAlarm == objToRemove)
        {
            FixedLimitsAlarm = null;
            if (!modifiedObjects.Contains(this))
            {
                modifiedObjects.Add(this);
            }
        }

        base.RemoveReference(objToRemove, modifiedObjects);
    }

    /// <inheritdoc />
    public override void RenewIds()
    {
        base.RenewIds();
        // The owned alarm gets new ids after the base ids are renewed.
        FixedLimitsAlarm?.RenewIds();
    }

    /// <inheritdoc cref="DmsXtranStaticDataEntity.GetBooleanEntities{TBooleanEntity}(List{TBooleanEntity}, Predicate{TBooleanEntity})" />
    public override void GetBooleanEntities<TBooleanEntity>(List<TBooleanEntity> list, Predicate<TBooleanEntity> filter)
    {
        // A null filter accepts every boolean entity of the requested type. The alarm's own
        // boolean entities follow.
        list.AddRange(_booleanEntities.OfType<TBooleanEntity>().Where(input => filter == null || filter(input)));

        FixedLimitsAlarm?.GetBooleanEntities(list, filter);
    }

    /// <inheritdoc />
    protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
    {
        base.CopyFrom(sourceNode, cloneManager);
        if (sourceNode is DmsXtranScalarDataEntity xtranScalarDataEntity)
        {
            // Copies the raw field, not the effective value, so the source's stored choice is kept
            // even if its owner does not currently offer that output.
            _outputNumber = xtranScalarDataEntity._outputNumber;

            if (xtranScalarDataEntity.FixedLimitsAlarm != null)
            {
                // The alarm is resolved through the clone manager. When the source has no alarm,
                // the target keeps whatever alarm it already had.
                FixedLimitsAlarm = cloneManager.GetClone<DmsXtranFixedLimitsAlarm>(xtranScalarDataEntity.FixedLimitsAlarm);
            }
        }
    }

    /// <inheritdoc />
    protected override void GetChildren(List<IConfigurationNode> children)
    {
        base.GetChildren(children);

        // Add alarm objects
        if (FixedLimitsAlarm != null)
        {
            // The alarm is listed after the base children so that tree walks reach it.
            children.Add(FixedLimitsAlarm);
        }
    }

    #endregion base overrides ....
}
