#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using ch.AlraBex.Lantaria.Common;
using static ch.AlraBex.Lantaria.SystemUnitsProvider;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.MachineComponents;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Packages.Hydro;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;


#endregion

namespace ch.AlraBex.Lantaria.Configuration.Hydro;

/// <summary>
///     Hydro flux probe.
/// </summary>
public class HydroFluxProbe : HydroProbeBase, IHydroFluxProbe, IMultiPoint
{
    #region Events: event EventHandler SinglePointsChanged

    /// <summary>
    ///     Occurs on single points changed.
    /// </summary>
    public event EventHandler SinglePointsChanged;

    #endregion

    #region Private Members : Methods

    /// <summary>
    ///     Creates initial probes data entities.
    /// </summary>
    private void CreateInitialProbeDataEntities()
    {
        // Each provider returns a fresh entity, so every probe gets its own data entities and none
        // are shared between probes.
        foreach (var entitiesProvider in HydroGlobalProvider.DefaultFluxProbeDataEntities)
        {
            // The providers run in the order they are listed, and the entities are added in that
            // same order.
            var dataEntity = entitiesProvider.Invoke();
            HydroDataEntities.Add(dataEntity);

            // Only shape entities get a source; they are pointed at the waveform of the device
            // block, so that block must be set before this runs, or the source ends up null.
            if (dataEntity is HydroShapeDataEntity { } hydroShapeDataEntity)
            {
                hydroShapeDataEntity.TypedSourceDataEntity = Waveform;
            }
        }
    }

    #endregion

    #region Instance Members : Properties

    /// <summary>
    ///     Gets the flux shape data entity.
    /// </summary>
    /// <value> The flux shape data entity. </value>
    [DependsOnProperty(nameof(HydroDataEntities))]
    public HydroDataEntity FluxShapeDataEntity => HydroDataEntities.SingleOrDefault(e => HydroGlobalProvider.DataEntityFluxProbeShapeMeasurementId.Equals(e.MeasurementIdentifier));

    /// <summary>
    ///     Gets the flux signature data entity.
    /// </summary>
    /// <value> The flux signature data entity. </value>
    [DependsOnProperty(nameof(HydroDataEntities))]
    public HydroDataEntity FluxSignatureDataEntity => HydroDataEntities.SingleOrDefault(e => HydroGlobalProvider.DataEntityFluxProbeSignatureMeasurementId.Equals(e.MeasurementIdentifier));

    /// <summary>
    ///     Overriden to consider the FluxShapeDataEntity property.
    /// </summary>
    [DependsOnProperty(nameof(FluxShapeDataEntity))]
    public override HydroShapeDataEntity HydroShapeDataEntity => FluxShapeDataEntity as HydroShapeDataEntity;

    #endregion

    #region Static Members : Properties

    /// <summary>
    ///     The persistance definition for the HydroFluxProbe.
    /// </summary>
    public static readonly PersistedElementDefinition<HydroFluxProbe> PersistanceDefinition = new("Lantaria.Hydro.HydroFluxProbe",
                                                                                                 [
                                                                                                     new ObjectDefinition<HydroFluxProbe, HydroPoleGapGroup>("PoleGapGroup", n => n.PoleGapGroup,
                                                                                                                                                             (n, v) => n.PoleGapGroup = v, true),
                                                                                                     new ObjectDefinition<HydroFluxProbe, IHydroFluxDeviceProcessingBlock>(nameof(HydroFluxDeviceProcessingBlock),
                                                                                                                                                                           n => n.HydroFluxDeviceProcessingBlock,
                                                                                                                                                                           (n, v) => n.HydroFluxDeviceProcessingBlock = v),
                                                                                                     new ObjectDefinition<HydroFluxProbe, MachineComponentPointLocation>(nameof(PointLocation), n => n.PointLocation,
                                                                                                                                                                               (n, v) => n.PointLocation = v)
                                                                                                 ], id => new(id), HydroProbeBase.PersistanceDefinition);

    #endregion

    #region Properties: ConfigurationNodeType InnerNodeType

    /// <inheritdoc />
    public override ConfigurationNodeType InnerNodeType => NodeType;

    #endregion

    #region Properties: IHydroFluxProbe Members

    /// <summary>
    ///     Gets or sets the flux device processing block.
    /// </summary>
    /// <value> The flux device processing block. </value>
    public IHydroFluxDeviceProcessingBlock HydroFluxDeviceProcessingBlock
    {
        // Backed by the node's property store, so a change goes through SetValue and its change
        // handling, not through a field.
        get => GetValue<IHydroFluxDeviceProcessingBlock>();
        set => SetValue(value);
    }

    /// <summary>
    ///     The hydro processing block defines the Channel for this probe.
    /// </summary>
    [DependsOnProperty(nameof(Parent))]
    public HydroProcessingBlock HydroProcessingBlock => (Parent as ch.AlraBex.Lantaria.Common.Configuration.Slots.ISlot)?.OwningCollection?.Owner as HydroProcessingBlock;

    #endregion

    #region Instance Members : Properties

    /// <inheritdoc />
    public override int PointCount => HydroProcessingBlock?.PointCount ?? 0;

    /// <inheritdoc />
    public override IWaveformDataEntity Waveform => HydroFluxDeviceProcessingBlock?.SourceWaveform;

    /// <inheritdoc />
    public override AngleValue SensorLocation => HydroFluxDeviceProcessingBlock?.Angle;

    /// <summary>
    ///     The source data entities must be the raw waveform data entity as defined in the flux devices processing block
    /// </summary>
    public override IEnumerable<ILantariaEntity> SourcesEntities => [HydroDataEntities.Single(e => e is HydroFluxShapeDataEntity)];

    #endregion

    #region Overrides of HydroProbeBase

    /// <inheritdoc />
    protected override ConfigurationNodeType NodeType => HydroConfigurationNodeTypeProvider.FluxProbe;

    /// <inheritdoc />
    public override HydroProcessingBlockBase GetProcessingBlock() => HydroProcessingBlock;

    /// <inheritdoc />
    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    #endregion

    #region Instance Members : Methods

    /// <summary>
    ///     Updates all probe pole data entities.
    /// </summary>
    public void UpdatePoleDataEntities()
    {
        // Throws if the probe sits in no slot of a processing block, or if it has no pole gap
        // group, because neither reference is checked for null.
        PoleGapGroup.UpdatePoleDataEntities(HydroProcessingBlock.PoleCount);
    }

    #endregion

    #region Overrides of HydroProbeBase

    /// <inheritdoc />
    public override ValidationRuleSet GetValidationRules()
    {
        // Both rules are skipped while the waveform is null, so a probe without a source waveform
        // passes them; each failure is critical and is added to the base rules.
        return new(GetType(),
                   new List<IValidationRule>
                   {
                       new EqualsValidationRule<HydroFluxProbe, PhysicalQuantity>(ValidationResultLevel.SavingError,
                                                                                  hydroFluxProbe => hydroFluxProbe.Waveform.PhysicalQuantity,
                                                                                  _ => PhysicalQuantities.MagneticFlux,
                                                                                  null,
                                                                                  hydroFluxProbe => hydroFluxProbe.Waveform != null),
                       new EqualsValidationRule<HydroFluxProbe, bool>(ValidationResultLevel.SavingError,
                                                                      hydroProbeBase => HydroAdapter.IsAcCoupling(hydroProbeBase.Waveform), _ => true,
                                                                      null,
                                                                      hydroProbeBase => hydroProbeBase.Waveform != null)
                   }, base.GetValidationRules());
    }

    /// <inheritdoc />
    public override string GetDefaultName() => ch.AlraBex.Lantaria.Localization.Packages.Hydro.Hydro.FluxProbe;

    #endregion

    #region Instanc Members : Constructors

    /// <summary>
    ///     Constructor.
    /// </summary>
    /// <param name="hydroFluxDeviceProcessingBlock"> </param>
    /// <param name="poleCount"> </param>
    public HydroFluxProbe(IHydroFluxDeviceProcessingBlock hydroFluxDeviceProcessingBlock, int poleCount) : base(poleCount)
    {
        // Must come before the data entities are made, because the shape entities read Waveform
        // from this block.
        HydroFluxDeviceProcessingBlock = hydroFluxDeviceProcessingBlock;
        // Runs only on this constructor; the persistence constructor leaves the entity list for
        // the loader to fill.
        CreateInitialProbeDataEntities();
    }

    /// <summary>
    ///     persistence use only
    /// </summary>
    public HydroFluxProbe(Guid id) : base(id)
    {
    }

    #endregion

    #region Implementation of IDataEntityOwner

    /// <summary>
    ///     Gets all data entities of the specified generic type.
    /// </summary>
    /// <typeparam name="TEntity"> Data entity type. </typeparam>
    public Dictionary<Guid, TEntity> GetEntities<TEntity>() where TEntity : class, IDataEntity
    {
        // Keyed by entity id, so an entity found twice is stored only once; the filling is done by
        // the GetEntities overload that takes the dictionary.
        var entities = new Dictionary<Guid, TEntity>();
        GetEntities(entities);
        return entities;
    }

    #endregion

    #region Implementer of ISupportReferenceByMachineComponentPointLocation

    /// <summary>
    ///     Determines if this node can be associated
    /// </summary>
    /// <param name="configurationNode"> </param>
    public bool CanBeAssociated(MachineryConfigurationNode configurationNode)
    {
        // True only for a point location whose component is an air gap component and whose
        // descriptor is the air gap one; any other node, null included, gives false.
        return configurationNode is MachineComponentPointLocation { MachineComponent: IAirGapMachineComponent } machineComponentPointLocation &&
               machineComponentPointLocation.Descriptor == MachineComponentPointLocationProvider.AirGap;
    }

    #endregion

    #region Overrides of Implementer for IContextualPointNameProvider

    /// <summary>
    ///     Gets the contextual name and corresponding machinery point dictionary.
    /// </summary>
    public Dictionary<ContextualPointName, ISinglePoint> GetContextualNamesDictionary()
    {
        // Returns null, not an empty dictionary, so callers must check for null before they use
        // the result.
        return null;
    }

    #endregion

    #region Overrides of Implementer for IHydroDataEntityParent

    /// <summary>
    ///     Removes the property value of type <typeparamref name="T" /> from the <see cref="HydroPoleGapGroupPoleDataEntity" />
    ///     object.
    ///     The property value must belong to this
    ///     <see cref="T:ch.AlraBex.Lantaria.Configuration.Hydro.IHydroDataEntityParent" />.
    /// </summary>
    /// <remarks>
    ///     The <see cref="IHydroProbeBase" /> object must check that it has a reference to the <see cref="HydroPoleGapGroupPoleDataEntity" />
    ///     before removing the reference to the <see cref="HydroPoleGapGroupPoleDataEntity" /> object.
    /// </remarks>
    /// <param name="dateEntity"> The value for which to remove the reference. </param>
    public override void RemoveReference(HydroPoleGapGroupPoleDataEntity dateEntity)
    {
    }

    #endregion

    #region Overrides of HydroProbeBase

    /// <summary>
    ///     Gets the node children based on the view requested.
    /// </summary>
    /// <param name="children"> List of children. </param>
    /// <param name="view"> View </param>
    protected override void GetChildren(List<IConfigurationNode> children, ConfigurationView view)
    {
        // The base children come first; in the machinery view, the device block's children are
        // added after them.
        base.GetChildren(children, view);

        // The device block is null on a probe loaded from storage until the block is read in, so
        // its children are added only once it is present.
        if (view.Equals(ConfigurationView.Machinery) && HydroFluxDeviceProcessingBlock != null)
        {
            foreach (var child in HydroFluxDeviceProcessingBlock.GetChildren())
            {
                children.Add(child);
            }
        }
    }

    /// <inheritdoc />
    public IEnumerable<ISinglePoint> SinglePoints => new ISinglePoint[] { HydroFluxDeviceProcessingBlock };

    #endregion

    #region IPoint Members

    /// <summary>
    ///     Gets the point type.
    /// </summary>
    public PointType PointType => PointType.MultiPoint;

    /// <summary>
    ///     Gets or sets the point name.
    /// </summary>
    public string PointName
    {
        // The point name always follows the node name; anything assigned to it is thrown away.
        get => Name;
        set { }
    }


    /// <inheritdoc cref="IPoint.PointLocation" />
    public MachineComponentPointLocation PointLocation
    {
        // Stored through the persistence definition, so it is written and read with the probe.
        get => GetValue<MachineComponentPointLocation>();
        set => SetValue(value);
    }

    /// <inheritdoc />
    [DependsOnProperty(nameof(PointLocation))]
    public MachineryConfigurationNode AssociatedMachineryNode
    {
        // Setting this to a node that is not a point location stores null and clears the location.
        get => PointLocation;
        set => PointLocation = value as MachineComponentPointLocation;
    }

    #endregion
}
