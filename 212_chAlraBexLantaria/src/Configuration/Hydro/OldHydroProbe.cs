/*
 * Models a hydro probe configuration node that sits under an OldHydroLayer and holds a
 * configurator name, a sensor thickness and a pole gap group, reaching the layer's machinery and
 * processing block through HydroLayer. A probe built from a pole count gets a pole gap group and
 * default data entities, while one built from an id starts with an empty entity collection and
 * gets its values from the persistence setters or CopyFrom. Names come from the waveform's input
 * channel or the channel point name, falling back to ConfiguratorName. Validation runs only when
 * both an input channel and a waveform are set, and checks quantity, coupling and angle uniqueness
 * across the layer's probes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Validation;
using ch.AlraBex.Lantaria.Configuration.Hydro.Configuration.Validation;
using ch.AlraBex.Lantaria.Configuration.Hydro.Properties;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Hydro
{
  public class OldHydroProbe : OldHydroProbeBase, IHydroProbe
  {
    #region fields
    /// <summary>
    /// The getter replaces null here with a zero-millimetre value and keeps it, so a null assigned
    /// through the setter is never returned.
    /// </summary>
    private PhysicalValue _sensorThickness;
    /// <summary>
    /// The getter turns null into an empty string and caches it, so ConfiguratorName never yields
    /// null.
    /// </summary>
    private string _configuratorName;

    #endregion fields

    #region properties

    #region override

    protected override ConfigurationNodeType NodeType
    {
      get { return HydroConfigurationNodeTypeProvider.Probe; }
    }

    public override IElementDefinition ElementDefinition
    {
      get { return PersistanceDefinition; }
    }

    public override MachineryConfigurationNode MachineryNode
    {
      get { return HydroLayer?.MachineryLayer; }
    }

    public override IEnumerable<ILantariaEntity> SourcesEntities
    {
      get
      {
        // Single throws unless exactly one data entity is a HydroRotorShapeDataEntity, so the
        // probe must hold one such entity before this is read.
        HydroDataEntity[] sources =
        {
          HydroDataEntities.Single(e => e is HydroRotorShapeDataEntity)
        };

        return sources;
      }
    }

    public override string Name
    {
      // With a waveform, the adapter's input channel name wins; without one, a probe whose
      // ConfiguratorName was never set returns an empty string.
      get { return Waveform != null ? HydroAdapter.GetInputChannelName(Waveform) : ConfiguratorName; }
    }

    #endregion override

    #region new

    public string ConfiguratorName
    {
      get { return _configuratorName ?? (_configuratorName = string.Empty); }
      // Each assignment is also written to the input channel's point name when a channel exists,
      // so the two stay in step.
      set
      {
        _configuratorName = value;
        if (InputChannel != null)
        {
          InputChannel.PointName = ConfiguratorName;
        }
      }
    }

    public PhysicalValue SensorThickness
    {
      get { return _sensorThickness ?? (_sensorThickness = new PhysicalValue(0, SystemUnitsProvider.Units.Millimeter, true)); }
      set { _sensorThickness = value; }
    }

    /// <summary>
    /// Marked as depending on Parent; resolved through GetValue rather than stored in a field.
    /// </summary>
    [DependsOnProperty(nameof(Parent))]
    public OldHydroLayer HydroLayer
    {
      get { return GetValue<OldHydroLayer>(); }
    }

    #endregion new

    #endregion properties

    #region construction and cleanup

    /// <summary>
    /// Creates the pole gap group with the given pole count and then fills HydroDataEntities, which
    /// must exist before CreateInitialProbeDataEntities adds to it.
    /// </summary>
    public OldHydroProbe(int poleCount)
    {
      HydroDataEntities = new ItemCollection<HydroDataEntity>();
      PoleGapGroup = new HydroPoleGapGroup(poleCount, Properties.Resources.ProbePoleGap);

      CreateInitialProbeDataEntities();
    }

    /// <summary>
    /// Leaves PoleGapGroup unset and adds no default entities; this is the constructor the
    /// persistence definition calls.
    /// </summary>
    public OldHydroProbe(Guid id) : base(id)
    {
      HydroDataEntities = new ItemCollection<HydroDataEntity>();
    }

    #endregion construction and cleanup

    #region methods

    #region override

    public override void GetEntities<T>(Dictionary<Guid, T> entities)
    {
      base.GetEntities(entities);

      // Dictionary.Add throws if a pole gap entity shares an Id already added by the base call.
      if (PoleGapGroup?.HydroDataEntities != null)
      {
        foreach (T dataEntity in PoleGapGroup.HydroDataEntities.OfType<T>())
        {
          entities.Add(dataEntity.Id, dataEntity);
        }
      }
    }

    public override HydroProcessingBlockBase GetProcessingBlock()
    {
      return HydroLayer?.ProcessingBlock;
    }

    /// <summary>
    /// In every view except Hardware, a present input channel supplies the name; otherwise Name
    /// applies its own waveform/configurator fallback.
    /// </summary>
    public override string GetName(ConfigurationView configurationView)
    {
      if (!Equals(configurationView, ConfigurationView.Hardware) && InputChannel != null)
      {
        return InputChannel.PointName;
      }

      return this.Name;
    }

    public override void RemoveReference(HydroPoleGapGroupPoleDataEntity dateEntity)
    {
            // Removal is passed to Root, starting from an empty list of nodes.
            Root.RemoveReference(dateEntity, new List<IConfigurationNode>());
    }

    protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
    {
      base.CopyFrom(sourceNode, cloneManager);
      var source = sourceNode as OldHydroProbe;
      if (source != null)
      {
        // The pole gap group comes from the clone manager, and the thickness is cloned so that the
        // copy and the source do not share one PhysicalValue.
        PoleGapGroup = cloneManager.GetClone(source.PoleGapGroup);
        ConfiguratorName = source.ConfiguratorName;
        if (source.SensorThickness != null)
        {
          SensorThickness = source.SensorThickness.Clone();
        }
      }
    }

    public override IConfigurationNode GetParent(ConfigurationView view)
    {
      // Returns the layer for every view; null when no layer is resolved.
      return HydroLayer;
    }

    protected override void ValidateNode(ValidationResultCollection results)
    {
      base.ValidateNode(results);

      if (InputChannel != null && Waveform != null)
      {
        this.ValidateProperty(
          r => r.Waveform.PhysicalQuantity,
          ValidationResultLevel.ActivationError,
          "0a84246d-a0e9-486c-a198-ec37d8029345",
          Singleton<HydroProbeWaveformPhysicalQuantityValidator<OldHydroProbe>>.Instance,
          results);

        this.ValidateProperty(
          r => HydroAdapter.IsAcDcCoupling(r.Waveform),
          ValidationResultLevel.ActivationError,
          HydroValidationResultMessageProvider.ProbeWaveformCouplingMustBeAcDc,
          "0a84246d-a0e9-486c-a198-ec37d8029345",
          new EquatableValidator<OldHydroProbe, bool>(true),
          results);

        // Waveforms whose point is not an ISinglePoint map to a default AngleValue, which is then
        // compared like any other angle.
        this.ValidateProperty(
          p => p.Waveform?.Point is ISinglePoint ? ((ISinglePoint)p.Waveform.Point).Angle : new AngleValue(),
          ValidationResultLevel.ActivationError,
          HydroValidationResultMessageProvider.WaveformAngleNotUnique,
          "0a84246d-a0e9-486c-a198-ec37d8029345",
          new UniqueValidator<OldHydroProbe, AngleValue>(m => m.HydroLayer.Probes, p => p.IsActive && p.Waveform != null),
          results);
      }
    }

    protected override void GetChildren(List<IConfigurationNode> children)
    {
      base.GetChildren(children);
      if (PoleGapGroup != null)
      {
        children.Add(PoleGapGroup);
      }
    }

    #endregion override

    #region new

    private void CreateInitialProbeDataEntities()
    {
      // Each factory is called once, in order, and every new entity is appended.
      foreach (var createProbeDataDelegate in HydroGlobalProvider.DefaultProbeDataEntities)
      {
        HydroDataEntity dataEntity = createProbeDataDelegate();
        HydroDataEntities.Add(dataEntity);
      }
    }

    #endregion new

    #endregion methods

    #region persistance

    /// <summary>
    /// Extends the base probe definition with SensorThickness and ConfiguratorName; loaded elements
    /// are built with the id constructor and then given these values through the setters.
    /// </summary>
    public static readonly PersistedElementDefinition<OldHydroProbe> PersistanceDefinition =
      new PersistedElementDefinition<OldHydroProbe>("Hydro.Probe",
        new IPropertyDefinition<OldHydroProbe>[]
        {
          new ObjectDefinition<OldHydroProbe, PhysicalValue>("SensorThickness", p => p.SensorThickness,
            (o, v) => o.SensorThickness = v, true),
          new ObjectDefinition<OldHydroProbe, string>("ConfiguratorName", p => p.ConfiguratorName,
            (o, v) => o.ConfiguratorName = v, true)
        },
        id => new OldHydroProbe(id),
        OldHydroProbeBase.PersistanceDefinition,
        new[] { "Probe" });
    #endregion
  }
}
