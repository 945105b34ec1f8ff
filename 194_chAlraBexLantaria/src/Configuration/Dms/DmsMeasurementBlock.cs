/*
 * Models a DMS measurement block as a hardware device that owns a collection of DmsModule children
 * and may point at one DSI master module. Input, output and relay totals are summed over the
 * modules, and requests for processing blocks, boolean entities, entities, tacho channels and
 * real-time network use are passed on to each module. CopyFrom clones the scalar settings, the DSI
 * master and every module through the clone manager. RemoveReference drops a removed module from
 * the collection and hands the DSI master reference to a shared helper. ValidateNode caps the
 * number of active modules, checks block id uniqueness and checks the DSI master when it is
 * enabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.PowerConsumption;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using ch.AlraBex.Lantaria.Dms;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms
{
  public class DmsMeasurementBlock : HardwareDevice
  {
    #region Constants

    /// <summary>
    /// Upper limit on active modules checked in ValidateNode; inactive modules are not counted, so
    /// twenty modules with sixteen active still pass.
    /// </summary>
    public const int MAX_INCLUSIVE_MODULE_COUNT = 16;
    /// <summary>
    /// Upper limit on active DmsXmsiModule instances among the modules.
    /// </summary>
    public const int MAX_XMSI_MODULE_COUNT = 2;

    /// <summary>
    /// Inclusive bounds, 0 to 7, for a measurement block id.
    /// </summary>
    public const byte MIN_INCLUSIVE_BLOCK_ID = 0;
    public const byte MAX_INCLUSIVE_BLOCK_ID = 7;
    #endregion // Constants

    #region Fields

    /// <summary>
    /// Starts empty, and the PhysicalLocation getter also turns a stored null into an empty string.
    /// </summary>
    private string                            _physicalLocation       = string.Empty;
    /// <summary>
    /// Kept as a field so RemoveReference can pass it by ref to the shared helper.
    /// </summary>
    private DmsModule                         _dsiMasterModule;

    #endregion // Fields

    #region Static

    /// <summary>
    /// Built once by the static initialiser; it chains to HardwareDevice.PersistanceDefinition as
    /// its base definition.
    /// </summary>
    public static readonly PersistedElementDefinition<DmsMeasurementBlock> PersistanceDefinition = 
      CreatePersistenceDefinition();

    #endregion // Static

    #region Overrides

    protected override ConfigurationNodeType NodeType 
    {
      get { return DmsConfigurationNodeTypeProvider.DmsMeasurementBlock; }
    }

    public override IElementDefinition ElementDefinition 
    {
      get { return PersistanceDefinition; }
    }
    #endregion // Overrides

    #region Properties

    public byte                               MeasurementBlockId      { get; set; }
    public bool                               HasRedboxModule         { get; set; }

    public override IEnumerable<IDevice>      Devices                 { get { return Modules; } }
    /// <summary>
    /// Stored through GetValue/SetValue under the key "Modules"; the same string is used by the
    /// getter and the setter.
    /// </summary>
    public ItemCollection<DmsModule>          Modules
    {
      get { return GetValue<ItemCollection<DmsModule>>("Modules"); }
      set { SetValue(value, "Modules"); }
    }
    public string                             PhysicalLocation
    {
      get { return _physicalLocation ?? string.Empty; }
      set { _physicalLocation = value; }
    }
    public bool                               DsiMasterModuleEnabled  { get; set; }

    public DmsModule                          DsiMasterModule
    {
      get { return _dsiMasterModule; }
      set { _dsiMasterModule = value; }
    }

    /// <summary>
    /// Sums over every module whether active or not; an empty collection gives 0, e.g. modules with
    /// 4 and 8 dynamic inputs give 12.
    /// </summary>
    public override int                       TotalNumberOfDynamicInput 
    { 
      get 
      {
        return Modules.Sum(c => c.NumberOfDynamicInput);
      }
    }

    public override int                       TotalNumberOfPoweredDynamicInput 
    { 
      get 
      {
        return Modules.Sum(c => c.NumberOfPoweredDynamicInput);
      }
    }

    public override int TotalNumberOfDcInput
    {
      get
      {
        return Modules.Sum(c => c.NumberOfDcInput);
      }
    }

    public override int TotalNumberOfPoweredDcInput
    {
      get
      {
        return Modules.Sum(c => c.NumberOfPoweredDcInput);
      }
    }

    public override int TotalNumberOfTachoInput
    {
      get
      {
        return Modules.Sum(c => c.NumberOfTachoInput);
      }
    }

    public override int TotalNumberOfPoweredTachoInput
    {
      get
      {
        return Modules.Sum(c => c.NumberOfPoweredTachoInput);
      }
    }

    public override int TotalNumberOfRelays
    {
      get
      {
        return Modules.Sum(c => c.NumberOfRelays);
      }
    }
    public override int TotalNumberOfDcOutputs
    {
      get
      {
        return Modules.Sum(c => c.NumberOfDcOutputs);
      }
    }

    /// <summary>
    /// Fixed empty values: this block reports no PSU current generation, no device consumption and
    /// a zero-length efficiency array.
    /// </summary>
    public override CurrentConsumption        CurrentGenerationPerPsu { get; } = new CurrentConsumption();
    public override CurrentConsumption        CurrentDeviceConsumption { get; } = new CurrentConsumption();
    public override float[]                   PowerEfficiencyPerPsu { get; } = new float[0];
    public override SystemType                SystemIdentifier        { get; } = DmsGlobalProvider.SystemType;

    #endregion Properties

    #region Constructor

    /// <summary>
    /// Both constructors create an empty Modules collection, so the sums and ForEach calls have a
    /// collection to work on.
    /// </summary>
    public DmsMeasurementBlock()
    {
      Modules = new ItemCollection<DmsModule>();
    }

    /// <summary>
    /// Called by the persistence factory with the stored id.
    /// </summary>
    public DmsMeasurementBlock(Guid id)
      : base(id)
    {
      Modules = new ItemCollection<DmsModule>();
    }
    #endregion // Constructor

    #region Methods

    /// <summary>
    /// Appends each module's matching blocks to the caller's list, module by module in collection
    /// order.
    /// </summary>
    public override void GetProcessingBlocks<TProcessingBlock>(List<TProcessingBlock> list, Func<TProcessingBlock, bool> filter)
    {
      Modules.ForEach(m => m.GetProcessingBlocks(list, filter));
    }

    public void GetBooleanEntities<TBooleanEntity>(List<TBooleanEntity> list, Predicate<TBooleanEntity> filter)
      where TBooleanEntity : IBooleanEntity
    {
      Modules.ForEach(m => m.GetBooleanEntities(list, filter));
    }

    public override void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities)
    {
      Modules.ForEach(m => m.GetEntities(entities));
    }

    public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
    {
      bool modifiedRPage = false;

      DmsModule module = objToRemove as DmsModule;
      // Membership is checked by the node's Id before the module instance is removed.
      if (module != null && Modules.Contains(objToRemove.Id))
      {
        Modules.Remove(module);
        modifiedRPage = true;
      }

      // Adds this block to modifiedObjects at most once, and only when a module was actually
      // removed.
      if (modifiedRPage && !modifiedObjects.Contains(this))
      {
        modifiedObjects.Add(this);
      }

      // The DSI master field is passed by ref so the helper can update it in place; the base class
      // then handles its own references.
      RemoveReference(ref _dsiMasterModule, objToRemove, modifiedObjects);
      base.RemoveReference(objToRemove, modifiedObjects);
    }

    /// <summary>
    /// Builds a new list on each call, filled by every module in turn.
    /// </summary>
    public IEnumerable<IDmsRealTimeNetworkTachoChannel> GetRealTimeNetworkTachoChannels()
    {
      var tachoChannels = new List<IDmsRealTimeNetworkTachoChannel>();
      Modules.ForEach(m => m.GetRealTimeNetworkTachoChannels(tachoChannels));
      return tachoChannels;
    }

    protected override void GetChildren(List<IConfigurationNode> children)
    {
      // Base children come first, followed by all modules.
      base.GetChildren(children);

      children.AddRange(Modules);
    }

    protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
    {
      // Base state is copied before this block's own settings.
      base.CopyFrom(sourceNode, cloneManager);

      var measurementBlock = sourceNode as DmsMeasurementBlock;
      if (measurementBlock != null)
      {
        // Copies the field directly, so a null location stays null here and only reads as empty.
        _physicalLocation = measurementBlock._physicalLocation;
        IsDisabled = measurementBlock.IsDisabled;
        MeasurementBlockId = measurementBlock.MeasurementBlockId;
        DsiMasterModuleEnabled = measurementBlock.DsiMasterModuleEnabled;
        HasRedboxModule = measurementBlock.HasRedboxModule;
        DsiMasterModule = cloneManager.GetClone(measurementBlock.DsiMasterModule);
        // Clones are appended to the existing Modules collection rather than replacing it.
        measurementBlock.Modules.ForEach(m => Modules.Add(cloneManager.GetClone(m)));
      }
    }
    protected override void ValidateNode(ValidationResultCollection results)
    {
      base.ValidateNode(results);
      // Counts only modules with IsActive set; more than sixteen gives an activation error.
      this.ValidateProperty(mb => mb.Modules, ValidationResultLevel.ActivationError, "DMS_MB_MODULE", new CountValidator<DmsMeasurementBlock, DmsModule>(ComparisonOperator.LessOrEqual, MAX_INCLUSIVE_MODULE_COUNT, m => m.IsActive), results);
      this.ValidateProperty(mb => mb.Modules.OfType<DmsXmsiModule>(), ValidationResultLevel.ActivationError, DmsValidationResultMessageProvider.MaximumActiveXmsiModule, "DMS_MB_MODULE", new CountValidator<DmsMeasurementBlock, DmsXmsiModule>(ComparisonOperator.LessOrEqual, MAX_XMSI_MODULE_COUNT, m => m.IsActive), results);
      // Blocks with a Redbox module skip the uniqueness check and are also left out of the set
      // compared against, which holds only active non-Redbox blocks under the root.
      if (!HasRedboxModule)
      {
        this.ValidateProperty(v => v.MeasurementBlockId, ValidationResultLevel.ActivationError, "DMS_MB_BLCK_ID", new UniqueValidator<DmsMeasurementBlock, int>(v => v.Root.HardwareDevices.OfType<DmsMeasurementBlock>().Where(m => !m.HasRedboxModule && m.IsActive)), results);
      }

      // When the DSI master is enabled it must be set; the activity check runs only when it is
      // non-null, because its lambda reads DsiMasterModule.IsActive.
      if (DsiMasterModuleEnabled)
      {
        this.ValidateProperty(mb => mb.DsiMasterModule, ValidationResultLevel.ActivationError, "DMS_MB_DSI_MODULE_NULL", new NotNullValidator<DmsMeasurementBlock, DmsModule>(), results);
        if (DsiMasterModule != null)
        {
          this.ValidateProperty(p => p.DsiMasterModule.IsActive, ValidationResultLevel.ActivationError, DmsValidationResultMessageProvider.DsiMasterModuleNotActive, "DMS_MB_DSI_MODULE_NULL", new ComparisonValidator<DmsMeasurementBlock, bool>(ComparisonOperator.Equal, true), results);
        }
      }
    }

    /// <summary>
    /// True as soon as any module reports use of the alarm; a block with no modules returns false.
    /// </summary>
    internal bool IsUsedOnRealTimeNetwork(IDmsRealTimeNetworkAlarm alarm)
    {
      return Modules.Any(m => m.IsUsedOnRealTimeNetwork(alarm));
    }

    internal bool IsUsedOnRealTimeNetwork(IDmsRealTimeNetworkTachoChannel tachoChannel)
    {
      return Modules.Any(m => m.IsUsedOnRealTimeNetwork(tachoChannel));
    }

    internal bool IsUsedOnRealTimeNetwork(IDmsScalarComponent scalarComponent)
    {
      return Modules.Any(m => m.IsUsedOnRealTimeNetwork(scalarComponent));
    }

    #endregion // Methods

    #region Definition

    /// <summary>
    /// Lists the persisted properties with their getters and setters; Modules uses Add and Remove
    /// delegates instead of a setter, and DsiMasterModule is the only entry with false as the last
    /// argument.
    /// </summary>
    private static PersistedElementDefinition<DmsMeasurementBlock> CreatePersistenceDefinition()
    {
      IPropertyDefinition<DmsMeasurementBlock>[] properties = new IPropertyDefinition<DmsMeasurementBlock>[]
      {
        new ObjectDefinition<DmsMeasurementBlock, byte>("MeasurementBlockId", mb => mb.MeasurementBlockId, (mb, measurementBlockId) => mb.MeasurementBlockId = measurementBlockId, true),
        new ObjectDefinition<DmsMeasurementBlock, bool>("HasRedboxModule", mb => mb.HasRedboxModule, (mb, hasRedboxModule) => mb.HasRedboxModule = hasRedboxModule, true),
        new CollectionDefinition<DmsMeasurementBlock, DmsModule>("Modules", n => n.Modules, (n, v) => n.Modules.Add(v), (n, v) => n.Modules.Remove(v), true),
        new ObjectDefinition<DmsMeasurementBlock, string>("PhysicalLocation", mb => mb.PhysicalLocation, (mb, physicalLocation) => mb.PhysicalLocation = physicalLocation, true),
        new ObjectDefinition<DmsMeasurementBlock, bool>("DsiMasterModuleEnabled", mb => mb.DsiMasterModuleEnabled, (mb, dsiMasterModuleEnabled) => mb.DsiMasterModuleEnabled = dsiMasterModuleEnabled, true),
        new ObjectDefinition<DmsMeasurementBlock, DmsModule>("DsiMasterModule", mb => mb.DsiMasterModule, (mb, dsiMasterModule) => mb.DsiMasterModule = dsiMasterModule, false)
      };

      // The factory rebuilds a block through the Guid constructor, so loaded blocks start with an
      // empty Modules collection that the collection definition then fills.
      PersistedElementDefinition<DmsMeasurementBlock> definition = new PersistedElementDefinition<DmsMeasurementBlock>("DmsMeasurementBlock", properties, (Guid id) => new DmsMeasurementBlock(id), HardwareDevice.PersistanceDefinition, null);

      return definition;
    }

    #endregion // Definition
  }
}
