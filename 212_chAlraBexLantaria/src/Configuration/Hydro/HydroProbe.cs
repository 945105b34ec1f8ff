/*
 * Represents a hydro probe configuration node that gets its name, waveform and sensor angle from
 * an air-gap device processing block, and its point count and processing block from the layer that
 * owns it through a slot. Building a probe from a block and a pole count fills its data entities
 * from the global default generators and links each shape entity to the block's waveform. The id
 * constructor is used by persistence, which restores the block through the single persisted
 * property. Validation requires an air-gap waveform, AC/DC coupling and an angle that no other
 * active probe in the same layer uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using HydroProbeTexts = ch.AlraBex.Lantaria.Localization.Packages.Hydro.HydroProbe;

namespace ch.AlraBex.Lantaria.Configuration.Hydro;

/// <summary>
///     Class implementing a hydro probe
/// </summary>
public class HydroProbe : HydroProbeBase, IHydroProbe
{
    /// <summary>
    /// Assigned in the static constructor and returned by ElementDefinition, so every instance
    /// saves and loads through it.
    /// </summary>
    public static readonly PersistedElementDefinition<HydroProbe> PersistanceDefinition;

    #region Constructor

    public HydroProbe(IHydroAirGapDeviceProcessingBlock hydroDeviceProcessingBlock, int poleCount) : base(poleCount)
    {
        // The block must be set before the default entities are created, because that step reads
        // Waveform from the block; swapping the two lines would link the shape entities to a null
        // source.
        HydroDeviceProcessingBlock = hydroDeviceProcessingBlock;
        CreateInitialProbeDataEntities();
    }

    /// <summary>
    /// Called by the persistence factory; unlike the other constructor it creates no default data
    /// entities.
    /// </summary>
    public HydroProbe(Guid id) : base(id)
    {
    }

    #endregion

    #region Public Properties

    [DependsOnProperty("Parent")]
    public HydroLayer HydroLayer
    {
        // Walks from the slot to its owning collection's owner; the result is null when the slot
        // is missing or the owner is not a HydroLayer, despite the null-forgiving operator.
        get { return (GetValue<ISlot>("HydroLayerSlot")?.OwningCollection.Owner as HydroLayer)!; }
    }

    public IHydroAirGapDeviceProcessingBlock HydroDeviceProcessingBlock
    {
        get { return GetValue<IHydroAirGapDeviceProcessingBlock>(nameof(HydroDeviceProcessingBlock))!; }

        set { SetValue(value, nameof(HydroDeviceProcessingBlock)); }
    }

    public PhysicalValue SensorThickness => HydroDeviceProcessingBlock.SensorThickness;

    /// <summary>
    /// Falls back to 0 when the probe has no layer or the layer has no processing block.
    /// </summary>
    public override int PointCount => HydroLayer?.ProcessingBlock?.PointCount ?? 0;

    /// <summary>
    /// SingleOrDefault returns null when no entity has the rotor signature id and throws when more
    /// than one has it.
    /// </summary>
    [DependsOnProperty("HydroDataEntities")]
    public HydroDataEntity RotorSignatureDataEntity =>
        HydroDataEntities.SingleOrDefault(
            static e => HydroGlobalProvider.DataEntityProbeRotorSignatureMeasurementId.Equals(e.MeasurementIdentifier));

    [DependsOnProperty("HydroDataEntities")]
    public HydroDataEntity RotorShapeDataEntity =>
        HydroDataEntities.SingleOrDefault(
            static e => HydroGlobalProvider.DataEntityProbeRotorShapeMeasurementId.Equals(e.MeasurementIdentifier));

    /// <summary>
    /// Null when the rotor shape entity is missing or is not a HydroShapeDataEntity.
    /// </summary>
    [DependsOnProperty("RotorShapeDataEntity")]
    public override HydroShapeDataEntity HydroShapeDataEntity => RotorShapeDataEntity as HydroShapeDataEntity;

    #endregion

    #region Protected Properties

    protected override ConfigurationNodeType NodeType => HydroConfigurationNodeTypeProvider.Probe;

    #endregion

    #region HydroProbeBase

    /// <summary>
    /// The name always comes from the device channel; the setter discards assigned values, so
    /// renaming a probe has no effect.
    /// </summary>
    public override string? Name {
        get => HydroDeviceProcessingBlock?.Channel?.Name;
        set { }
    }

    /// <summary>
    ///     Gets the waveform data entity source.
    /// </summary>
    /// <value>The waveform.</value>
    public override IWaveformDataEntity? Waveform => HydroDeviceProcessingBlock?.SourceWaveform;

    /// <summary>
    ///     Gets the sensor location.
    /// </summary>
    /// <value>The sensor location.</value>
    public override AngleValue SensorLocation => HydroDeviceProcessingBlock?.Angle!;

    public override ConfigurationNodeType InnerNodeType => NodeType;

    /// <summary>
    /// Single throws unless exactly one rotor shape entity exists.
    /// </summary>
    public override IEnumerable<ILantariaEntity> SourcesEntities =>
        new[] { HydroDataEntities.Single(static e => e is HydroRotorShapeDataEntity) };

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    public override HydroProcessingBlockBase GetProcessingBlock()
    {
        return HydroLayer?.ProcessingBlock!;
    }

    #endregion

    #region ConfigurationNodeBase

    public override ValidationRuleSet GetValidationRules()
    {
        var validationRuleSet = base.GetValidationRules();
        // The last lambda of each rule skips it when Waveform is null, so a probe without a
        // waveform is not checked against these rules at all.
        var rules = new List<IValidationRule>
                        {
                            new EqualsValidationRule<HydroProbe, PhysicalQuantity>(
                                ValidationResultLevel.ActivationError,
                                static hydroProbe => hydroProbe.Waveform.PhysicalQuantity,
                                static _ => SystemUnitsProvider.PhysicalQuantities.Airgap,
                                null,
                                static hydroProbe => hydroProbe.Waveform != null),
                            new EqualsValidationRule<HydroProbe, bool>(
                                ValidationResultLevel.ActivationError,
                                static hydroProbe =>
                                    hydroProbe.IsAngleUnique(),
                                static _ => true, static _ => HydroProbeTexts.AngleValueNotUnique,
                                static hydroProbe => hydroProbe.Waveform != null),
                            new EqualsValidationRule<HydroProbe, bool>(
                                ValidationResultLevel.ActivationError,
                                static hydroProbeBase =>
                                    HydroAdapter.IsAcDcCoupling(hydroProbeBase.Waveform),
                                static _ => true, null, static hydroProbeBase => hydroProbeBase.Waveform != null)
                        };
        // The base rule set is passed in so its rules are kept alongside these three.
        return new ValidationRuleSet(GetType(), rules, validationRuleSet);
    }

    /// <summary>
    /// Does nothing for a probe.
    /// </summary>
    public override void RemoveReference(HydroPoleGapGroupPoleDataEntity dateEntity)
    {
    }

    protected override void GetChildren(List<IConfigurationNode> children, ConfigurationView view)
    {
        base.GetChildren(children, view);

        // Block children are listed only in the Machinery view, after the children added by the
        // base class.
        if (view.Equals(ConfigurationView.Machinery) && HydroDeviceProcessingBlock != null)
        {
            foreach (var child in HydroDeviceProcessingBlock.GetChildren())
            {
                children.Add(child);
            }
        }
    }

    #endregion

    private void CreateInitialProbeDataEntities()
    {
        // Each generator is called once, so every probe gets its own new entities, added in the
        // generators' order.
        foreach (var dataEntityGenerator in HydroGlobalProvider.DefaultProbeDataEntities)
        {
            var hydroShapeDataEntity = dataEntityGenerator();
            HydroDataEntities.Add(hydroShapeDataEntity);
            if (hydroShapeDataEntity is HydroShapeDataEntity shapeDataEntity)
            {
                // Only shape entities get the probe's waveform as their source; other entity types
                // are added without one.
                shapeDataEntity.TypedSourceDataEntity = Waveform;
            }
        }
    }

    private bool IsAngleUnique()
    {
        // When the waveform point is not a single point, a default AngleValue is used for the
        // comparison.
        var angleValueToValidate = Waveform.Point is ISinglePoint point ? point.Angle : new AngleValue();

        // Other probes are ignored if inactive, equal to this one or without a waveform. Example:
        // if an active probe at 30° is validated while another active probe in the layer is also
        // at 30°, Any is true and the method returns false.
        return !HydroLayer.Probes
                          .Where(slot => slot.Object.IsActive && !slot.Object.Equals(this) && slot.Object.Waveform != null)
                          .Select(static slot => slot.Object)
                          .Any(probe => probe.Point is ISinglePoint sPoint && sPoint.Angle.Equals(angleValueToValidate));
    }

    static HydroProbe()
    {
        var lPersistenceDefinition = new IPropertyDefinition<HydroProbe>[1];
        lPersistenceDefinition[0] = new ObjectDefinition<HydroProbe, IHydroAirGapDeviceProcessingBlock>(
            "HydroDeviceProcessingBlockConfiguration", n => n.HydroDeviceProcessingBlock,
            (n, v) => n.HydroDeviceProcessingBlock = v, false);
        // Chaining the base definition keeps the base class's persisted properties, and the
        // factory rebuilds instances with the id constructor.
        PersistanceDefinition = new PersistedElementDefinition<HydroProbe>(nameof(HydroProbe),
            lPersistenceDefinition, static (id) => new HydroProbe(id),
            HydroProbeBase.PersistanceDefinition, null);
    }
}
