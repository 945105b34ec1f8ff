/*
 * A PROFINET float fieldbus register tied to one scalar component of a DMS static data entity,
 * whose unit and rectifier are filtered against that component. The component is held as a direct
 * reference and also as its data entity plus index, so the getter can rebuild it from that pair
 * when the reference is unset. Setting the component updates all three fields and may replace the
 * rectifier. The Unit and Rectifier getters hide stored values that don't fit the current
 * component instead of erasing them. Cloning, reference removal, validation and network-use checks
 * all go through ScalarComponent, and each constructor builds two status boolean entities.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi.Validation;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

[Serializable]
[PersistedType(PersistenceXQueryKeys.CommunicationInterfaceRegisterQueryKey + "PROFINET-ScalarComponent-FieldbusRegister")]
public class ProfinetScalarComponentFieldbusRegister :
    ProfinetFloatFieldbusRegister,
    IDmsScalarComponentFieldbusRegister,
    IBooleanEntityProvider
{
    private Unit? _unit;
    private Rectifier? _rectifier;

    /// <summary>
    /// With _scalarComponentIndex this lets ScalarComponent be rebuilt from the entity; the setter
    /// writes -1 to the index when the component is cleared.
    /// </summary>
    private IDmsStaticDataEntity? _scalarComponentSourceEntity;
    private int _scalarComponentIndex;

    private IDmsScalarComponent? _scalarComponent;

    private IEnumerable<DmsXmsiExtractedDataStatusBooleanEntity> _booleanEntities;

    public IDmsScalarComponent? ScalarComponent
    {
        get
        {
            // Lazy resolution from entity and index: for example, index 2 picks the third entry of
            // ScalarComponents.
            if (_scalarComponent == null && _scalarComponentSourceEntity != null && _scalarComponentIndex > -1)
            {
                _scalarComponent = _scalarComponentSourceEntity.ScalarComponents.ElementAt(_scalarComponentIndex);
            }

            return _scalarComponent;
        }
        set
        {
            if (value != _scalarComponent)
            {
                // The rectifier switches to the new component's preferred one when none is set or
                // when the current rectifier's compatible list lacks it.
                if (value != null && (_rectifier == null || !_rectifier.CompatibleRectifiers.Contains(value.PreferredRectifier)))
                {
                    Rectifier = value.PreferredRectifier;
                }

                _scalarComponent = value;
                // Clearing also nulls the entity and sets the index to -1, so the getter cannot
                // resolve a stale component.
                _scalarComponentSourceEntity = (value != null) ? value.DataEntity : null;
                _scalarComponentIndex = (value != null) ? value.Index : -1;
            }
        }
    }

    public override object? ConfigurationItem => ScalarComponent;

    public override Unit? Unit
    {
        get
        {
            if (ScalarComponent != null)
            {
                PhysicalQuantity? physicalQuantity = ScalarComponent.PhysicalQuantity;
                // A unit from another units group is hidden, not erased, so it comes back if a
                // matching component is chosen again.
                if (physicalQuantity != null && _unit != null && _unit.UnitsGroup.Equals(physicalQuantity.UnitsGroup))
                {
                    return _unit;
                }
            }

            return null;
        }
        set => _unit = value;
    }

    public override Unit? DefaultUnit => ScalarComponent?.DataEntity.DefaultUnit;

    public override Rectifier? Rectifier
    {
        get
        {
            try
            {
                // The stored rectifier is returned only if the component's preferred rectifier
                // lists it as compatible; any exception during this check also yields null.
                if (ScalarComponent == null || ScalarComponent.PreferredRectifier == null ||
                    !ScalarComponent.PreferredRectifier.CompatibleRectifiers.Contains(_rectifier))
                {
                    return null;
                }
            }
            catch (Exception)
            {
                return null;
            }

            return _rectifier;
        }
        set => _rectifier = value;
    }

    public override DmsModule? ReferencedModule => ScalarComponent?.DataEntity.ProcessingBlock.Module;

    public ProfinetScalarComponentFieldbusRegister()
    {
        Initialize();
    }

    public ProfinetScalarComponentFieldbusRegister(Guid id)
        : base(id)
    {
        Initialize();
    }

    public override void RemoveReference(ConfigurationNode objToRemove,
        List<ConfigurationNode> modifiedObjects)
    {
        // Only removal of the component's owning data entity unlinks it, and the register then
        // reports itself as modified.
        if (ScalarComponent != null && Equals(objToRemove, ScalarComponent.DataEntity))
        {
            ScalarComponent = null;
            modifiedObjects.Add(this);
        }
    }

    public void GetBooleanEntities<TBooleanEntity>(List<TBooleanEntity> list,
        Predicate<TBooleanEntity>? filter) where TBooleanEntity : IBooleanEntity
    {
        // A null filter accepts every entity of the requested type.
        list.AddRange(_booleanEntities
            .OfType<TBooleanEntity>()
            .Where(input => filter == null || filter(input)));
    }

    public IConfigurationNode ConfigurationNode => Slot!;

    public IEnumerable<IBooleanEntity> BooleanEntities => _booleanEntities;

    protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
    {
        base.CopyFrom(sourceNode, cloneManager);

        if (sourceNode is ProfinetScalarComponentFieldbusRegister source && source.ScalarComponent != null)
        {
            // The source component's data entity is mapped to its clone, and the clone's component
            // with the same Index is chosen; First throws InvalidOperationException if none
            // matches.
            var s = cloneManager.GetClone<IDmsStaticDataEntity>(source.ScalarComponent!.DataEntity);
            ScalarComponent = s.ScalarComponents.First(s => s.Index == source.ScalarComponent.Index);
        }
    }

    protected override void ValidateNode(ValidationResultCollection results)
    {
        base.ValidateNode(results);

        // A missing component is only a warning; the active-state check below runs only when a
        // component is set.
        this.ValidateProperty(s => ScalarComponent,
            ValidationResultLevel.Warning,
            nameof(ScalarComponent),
            new NotNullValidator<IDmsScalarComponentFieldbusRegister, IDmsScalarComponent>(),
            results);

        if (ScalarComponent != null)
        {
            this.ValidateProperty(s => ScalarComponent.IsActive,
                ValidationResultLevel.Warning,
                DmsValidationResultMessageProvider.ScalarComponentFieldbusRegisterHasNotActiveScalarComponent,
                nameof(ScalarComponent),
                new ComparisonValidator<IDmsScalarComponentFieldbusRegister, bool>(ComparisonOperator.Equal, true),
                results);
        }
    }

    internal override bool IsUsedOnRealTimeNetwork(IDmsScalarComponent scalarComponent)
    {
        return Equals(ScalarComponent, scalarComponent);
    }

    private void Initialize()
    {
        // Two status bits owned by this register, one for healthy data and one for overflow; both
        // constructors call this method.
        var validityQualityBit = new DmsXmsiExtractedDataStatusBooleanEntity(this, XmsiExtractedDataStatusBit.DataHealthy);
        var overRangeStatusBit = new DmsXmsiExtractedDataStatusBooleanEntity(this, XmsiExtractedDataStatusBit.Overflow);

        _booleanEntities = new List<DmsXmsiExtractedDataStatusBooleanEntity>
        {
            validityQualityBit,
            overRangeStatusBit
        };
    }
}
