/*
 * Abstract base for generic-package data entities. Device type and package come from the package
 * globals, both update rates are zero, there is no speed reference, and no entity ever counts as
 * synchronized with another. Each entity holds a unit, a physical quantity and a rectifier, and
 * both constructors start from the generic quantity and its default unit. If the quantity is
 * cleared, it is filled back in from the unit's group. The rectifier is dropped when the quantity
 * is phase and the rectifier is not a supported phase rectifier. The static definition persists
 * these three values under "GenericDataEntity", on top of the DataEntity definition.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Generic;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Generic;

[SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification =
    "generated code requires a lot of inheritance")]
public abstract class GenericDataEntity : DataEntity
{
    private ch.AlraBex.Lantaria.PhysicalQuantity _physicalQuantity;
    private ch.AlraBex.Lantaria.Rectifier _rectifier;
    public static readonly PersistedElementDefinition<GenericDataEntity> PersistanceDefinition;

    protected override ConfigurationNodeType NodeType =>
        GenericConfigurationNodeTypeProvider.GenericDataEntity;

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    public override ch.AlraBex.Lantaria.DeviceType DeviceType => GenericPackageGlobalProvider.DeviceType;

    public override PackageIdentifier Package => GenericPackageGlobalProvider.PackageId;

    public virtual ch.AlraBex.Lantaria.Rectifier Rectifier
    {
        get
        {
            // Reading the property also changes it: the stored rectifier is cleared, not just
            // hidden. Switching the quantity away from phase later does not bring it back. The
            // null checks keep Equals and Contains away from null values.
            if (PhysicalQuantity != null && _rectifier != null && PhysicalQuantity.Equals(SystemUnitsProvider.PhysicalQuantities.Phase) &&
                !GenericSupportedRectifiersHelper.SupportedPhaseRectifiers.Contains(_rectifier))
                _rectifier = null;
            return _rectifier;
        }
        set => _rectifier = value;
    }

    /// <summary>
    /// Measured data use the same filtered rectifier as Rectifier.
    /// </summary>
    public override ch.AlraBex.Lantaria.Rectifier MeasuredDataRectifier => Rectifier;

    public override TimeSpan QuickestUpdateRate => TimeSpan.Zero;

    public override TimeSpan UpdateRate => TimeSpan.Zero;

    public ch.AlraBex.Lantaria.PhysicalQuantity EntityPhysicalQuantity
    {
        get
        {
            // Fallback for when the quantity has been set to null: the first quantity of the
            // current unit's group is taken and cached. A null unit or an empty group leaves the
            // result null.
            if (_physicalQuantity == null && Unit != null &&
                Unit.UnitsGroup.PhysicalQuantities.Count > 0)
                _physicalQuantity = Unit.UnitsGroup.PhysicalQuantities[0];
            return _physicalQuantity;
        }
        set => _physicalQuantity = value;
    }

    public override ch.AlraBex.Lantaria.PhysicalQuantity PhysicalQuantity => EntityPhysicalQuantity;

    public ch.AlraBex.Lantaria.Unit Unit { get; set; }

    protected GenericDataEntity()
    {
        SetDefaultValues();
    }

    protected GenericDataEntity(Guid id)
        : base(id)
    {
        SetDefaultValues();
    }

    /// <summary>
    /// Always false, whatever the other entity is.
    /// </summary>
    public override bool IsSynchronizedWith(IDataEntity other)
    {
        return false;
    }

    protected override IScalarDataEntity GetSpeedReference()
    {
        return null;
    }

    /// <summary>
    /// Produces a display bound that can be used safely. A null input becomes zero in Unit, or zero
    /// in the quantity's default unit, or null when neither exists. A value whose unit group
    /// differs from the quantity's group is also replaced by zero in the same way. Example: the
    /// quantity is angle, the input is 5 in a length unit, the groups differ, and the result is 0
    /// in Unit.
    /// </summary>
    protected PhysicalValue GetFullDisplayValueSafe(PhysicalValue originalValue)
    {
        if (originalValue == null)
        {
            if (Unit != null) return new PhysicalValue(0f, Unit);
            return PhysicalQuantity != null ? new PhysicalValue(0f, PhysicalQuantity.DefaultUnit) : null;
        }

        // When PhysicalQuantity is null, any non-null value is returned unchanged, without a unit
        // check.
        if (PhysicalQuantity != null && !originalValue.Unit.UnitsGroup.Equals(PhysicalQuantity.UnitsGroup))
            return Unit != null
                ? new PhysicalValue(0f, Unit)
                : new PhysicalValue(0f, PhysicalQuantity.DefaultUnit);
        return originalValue;
    }

    /// <summary>
    /// Writes the field directly, then takes Unit from the generic quantity's default unit, so
    /// quantity and unit start out consistent.
    /// </summary>
    private void SetDefaultValues()
    {
        _physicalQuantity = SystemUnitsProvider.PhysicalQuantities.Generic;
        Unit = _physicalQuantity.DefaultUnit;
    }

    static GenericDataEntity()
    {
        const string typeName = "GenericDataEntity";
        PersistedElementDefinition<GenericDataEntity> persistanceDefinition;

        // The getters are used when saving, so the Rectifier written out is the already filtered
        // value, and EntityPhysicalQuantity may be the one inferred from the unit.
        persistanceDefinition = new PersistedElementDefinition<GenericDataEntity>(typeName, new IPropertyDefinition<GenericDataEntity>[]
        {
            new ObjectDefinition<GenericDataEntity, ch.AlraBex.Lantaria.PhysicalQuantity>("EntityPhysicalQuantity", entity => entity.EntityPhysicalQuantity,
                (entity, v) => entity.EntityPhysicalQuantity = v),
            new ObjectDefinition<GenericDataEntity, ch.AlraBex.Lantaria.Unit>("Unit", entity => entity.Unit, (entity, v) => entity.Unit = v),
            new ObjectDefinition<GenericDataEntity, ch.AlraBex.Lantaria.Rectifier>("Rectifier", entity => entity.Rectifier,
                (entity, v) => entity.Rectifier = v)
        }, DataEntity.PersistanceDefinition);

        PersistanceDefinition = persistanceDefinition;
    }
}
