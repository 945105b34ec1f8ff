using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Localization.Packages.Opc;
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.PowerConsumption;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Opc;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System.ComponentModel;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;

namespace ch.AlraBex.Lantaria.Configuration.Opc
{
  /// <summary>
  /// Class OpcDevice.
  /// </summary>
  [LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Opc.Opc), "OpcDevice_Name")]
  [UniqueValidationClass("Root", "Name", "5726621B-725A-4CEF-9B44-CC41E4C9C18A", Level = ValidationResultLevel.ActivationError)]
  public class OpcDevice : HardwareDevice, IOpcDevice
  {
    #region constants

    private const string DEFAULT_HOST_NAME = "localhost";
    #endregion

    #region static properties

    /// <summary>
    /// Slot short names are numbered from one, so the slot at index 0 is shown as 1 and index 4 as
    /// 5.
    /// </summary>
    private static readonly UnlimitedSlotCollectionDescriptor _processingBlocksDescriptor =
      new UnlimitedSlotCollectionDescriptor(
        new SlotDescriptor(OpcConfigurationNodeTypeProvider.OpcProcessingBlock,
          i => string.Format(Localization.Packages.Opc.Opc.ProcessingBlockSlotShortName, i + 1)),
        Localization.Packages.Opc.Opc.ProcessingBlocks);

    private static readonly Logger _logger;

    #endregion

    #region static constructor

    static OpcDevice()
    {
      _logger = LoggerProvider.GetLogger("ch.AlraBex.Lantaria.Configuration.Opc.OpcDevice");
      // This id ties stored elements to this class, so it has to stay stable for saved
      // configurations to load back as OpcDevice.
      var typeStringId = "d7880cf9-dbbf-46bb-a82b-7f91d8a0db7d";

      // Each entry maps an XML local name to a getter and setter. Adding a property without an
      // entry here leaves it out of what is saved and loaded.
      var propertyDefinitions = new IPropertyDefinition<OpcDevice>[]
      {
        new ObjectDefinition<OpcDevice, SlotCollection<OpcProcessingBlock>>(
          OpcConfigurationResources.ProcessingBlocksXmlLocalName,
          device => device.ProcessingBlocks,
          (device, v) => device.ProcessingBlocks = v),
        new ObjectDefinition<OpcDevice, string>(
          OpcConfigurationResources.HostNameOrAddressXmlLocalName,
          device => device.HostNameOrAddress,
          (device, s) => device.HostNameOrAddress = s),
        new ObjectDefinition<OpcDevice, string>(
          OpcConfigurationResources.OpcServerNameXmlLocalName,
          device => device.OpcServerName,
          (device, s) => device.OpcServerName = s),
        new ObjectDefinition<OpcDevice, bool>(
          OpcConfigurationResources.UseDefaultAuthenticationXmlLocalName,
          device => device.UseDefaultAuthentication,
          (device, s) => device.UseDefaultAuthentication = s),
        new ObjectDefinition<OpcDevice, string>(
          OpcConfigurationResources.UserNameXmlLocalKey,
          device => device.UserName,
          (device, s) => device.UserName = s),
        new ObjectDefinition<OpcDevice, string>(
          OpcConfigurationResources.UserPasswordXmlLocalKey,
          device => device.UserPassword,
          (device, s) => device.UserPassword = s),
        new ObjectDefinition<OpcDevice, string>(
          OpcConfigurationResources.UserDomainXmlLocalKey,
          device => device.UserDomain,
          (device, s) => device.UserDomain = s),
        new ObjectDefinition<OpcDevice, bool>(
          OpcConfigurationResources.UseOpcServerDefaultAuthenticationXmlLocalName,
          device => device.UseOpcServerDefaultAuthentication,
          (device, s) => device.UseOpcServerDefaultAuthentication = s),
        new ObjectDefinition<OpcDevice, string>(
          OpcConfigurationResources.OpcServerUserNameXmlLocalName,
          device => device.OpcServerUserName,
          (device, s) => device.OpcServerUserName = s),
        new ObjectDefinition<OpcDevice, string>(
          OpcConfigurationResources.OpcServerUserPasswordXmlLocalName,
          device => device.OpcServerUserPassword,
          (device, s) => device.OpcServerUserPassword = s),
        new ObjectDefinition<OpcDevice, string>(
          OpcConfigurationResources.OpcServerUserDomainXmlLocalName,
          device => device.OpcServerUserDomain,
          (device, s) => device.OpcServerUserDomain = s)
      };

      // The device's own property definitions are chained onto
      // HardwareDevice.PersistanceDefinition, so base properties are stored alongside them. Loaded
      // elements are built through the private Guid constructor.
      PersistanceDefinition = new PersistedElementDefinition<OpcDevice>(typeStringId, propertyDefinitions,
        id => new OpcDevice(id), HardwareDevice.PersistanceDefinition);
    }

    #endregion

    #region constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="OpcDevice"/> class.
    /// </summary>
    public OpcDevice()
    {
      // The public constructor applies defaults first and then adds the connection state entity.
      Initialize();
      CreateStateEntities();
    }

    /// <summary>
    /// This is the constructor used when loading. Its assignments replace the property
    /// initializers, so a loaded device gets OpcWrapperSystem1 and the Configuration.Opc image. A
    /// device created with the public constructor keeps OpcWrapperSystem2 and the
    /// Configuration.Opc.Server image.
    /// </summary>
    private OpcDevice(Guid id)
      : base(id)
    {
      DeviceCurrentConsumption = new CurrentConsumption();
      PowerEfficiencyPerPsu = Array.Empty<float>();
      ConsumptionPerDynamicInput = new CurrentConsumption();
      ConsumptionPerDcInput = new CurrentConsumption();
      ConsumptionPerTacho = new CurrentConsumption();
      ConsumptionPerRelay = new CurrentConsumption();
      ConsumptionPerDcOutput = new CurrentConsumption();
      CurrentGenerationPerPsu = new CurrentConsumption();
      CurrentDeviceConsumption = new CurrentConsumption();
      SystemIdentifier = new SystemType(ConfigurationHardwareGuids.DeviceSystems.OpcWrapperSystem1);
      Image = new Uri(@"/Configuration.Opc;component/Images/Icons_Opc_16x16.png", UriKind.Relative);
      // Initialize runs after base(id), so loaded values set later through the persistence setters
      // replace these defaults.
      Initialize();
    }

    #endregion

    #region public properties

    /// <summary>
    /// Gets the device current consumption.
    /// </summary>
    /// <value>The device current consumption.</value>
    public CurrentConsumption DeviceCurrentConsumption { get; } = new CurrentConsumption();

    /// <summary>
    /// Gets the power efficiency per PSU.
    /// </summary>
    /// <value>The power efficiency per PSU.</value>
    public override float[] PowerEfficiencyPerPsu { get; } = Array.Empty<float>();

    /// <summary>
    /// Gets the consumption per dynamic input.
    /// </summary>
    /// <value>The consumption per dynamic input.</value>
    public CurrentConsumption ConsumptionPerDynamicInput { get; } = new CurrentConsumption();

    /// <summary>
    /// Gets the consumption per DC input.
    /// </summary>
    /// <value>The consumption per DC input.</value>
    public CurrentConsumption ConsumptionPerDcInput { get; } = new CurrentConsumption();

    /// <summary>
    /// Gets the consumption per tacho input.
    /// </summary>
    /// <value>The consumption per tacho input.</value>
    public CurrentConsumption ConsumptionPerTacho { get; } = new CurrentConsumption();

    /// <summary>
    /// Gets the consumption per relay.
    /// </summary>
    /// <value>The consumption per relay.</value>
    public CurrentConsumption ConsumptionPerRelay { get; } = new CurrentConsumption();

    /// <summary>
    /// Gets the consumption per DC output.
    /// </summary>
    /// <value>The consumption per DC output.</value>
    public CurrentConsumption ConsumptionPerDcOutput { get; } = new CurrentConsumption();

    /// <summary>
    /// Gets the current generation per PSU.
    /// </summary>
    /// <value>The current generation per PSU.</value>
    public override CurrentConsumption CurrentGenerationPerPsu { get; } = new CurrentConsumption();

    /// <summary>
    /// Gets the potentiel current consumption of the device.
    /// </summary>
    /// <value>The current current device consumption.</value>
    public override CurrentConsumption CurrentDeviceConsumption { get; } = new CurrentConsumption();

    /// <summary>
    /// Gets the system identifier.
    /// </summary>
    /// <value>The system identifier.</value>
    public override SystemType SystemIdentifier { get; } = new SystemType(ConfigurationHardwareGuids.DeviceSystems.OpcWrapperSystem2);

    /// <summary>
    /// Gets the image of the device.
    /// </summary>
    /// <value>The image.</value>
    public override Uri Image { get; } = new Uri(@"/Configuration.Opc.Server;component/Images/Icons_Opc_16x16.png", UriKind.Relative);

    #endregion

    #region protected properties

    /// <inheritdoc />
    protected override ConfigurationNodeType NodeType => OpcConfigurationNodeTypeProvider.OpcDevice;

    #endregion

    #region HardwareDevice overrides

    /// <inheritdoc />
    int? IDevice.SlotNumber => null;

    /// <inheritdoc />
    public override IEnumerable<IDevice> Devices => Enumerable.Empty<IDevice>();

    /// <summary>
    /// Gets of which type the device is.
    /// </summary>
    /// <value>The type of the device.</value>
    public DeviceType DeviceType => OpcGlobalProvider.DeviceType;

    /// <summary>
    /// Gets the number of dynamic input.
    /// </summary>
    /// <value>The number of dynamic input.</value>
    public int NumberOfDynamicInput => 0;

    /// <summary>
    /// Gets the number of powered dynamic input.
    /// </summary>
    /// <value>The number of powered dynamic input.</value>
    public int NumberOfPoweredDynamicInput => 0;

    /// <summary>
    /// Gets the number of DC input.
    /// </summary>
    /// <value>The number of DC input.</value>
    public int NumberOfDcInput => 0;

    /// <summary>
    /// Gets the number of powered DC input.
    /// </summary>
    /// <value>The number of powered DC input.</value>
    public int NumberOfPoweredDcInput => 0;
    
    /// <summary>
    /// Gets the number of tacho input.
    /// </summary>
    /// <value>The number of tacho input.</value>
    public int NumberOfTachoInput => 0;

    /// <summary>
    /// Gets the number of powered tacho input.
    /// </summary>
    /// <value>The number of powered tacho input.</value>
    public int NumberOfPoweredTachoInput => 0;

    /// <summary>
    /// Gets the number of relays.
    /// </summary>
    /// <value>The number of relays.</value>
    public int NumberOfRelays => 0;

    /// <summary>
    /// Gets the number of dc outputs.
    /// </summary>
    /// <value>The number of dc outputs.</value>
    public int NumberOfDcOutputs => 0;

    /// <summary>
    /// Gets the total number of dynamic input.
    /// </summary>
    /// <value>The total number of dynamic input.</value>
    public override int TotalNumberOfDynamicInput => 0;

    /// <summary>
    /// Gets the total number of powered dynamic input.
    /// </summary>
    /// <value>The total number of powered dynamic input.</value>
    public override int TotalNumberOfPoweredDynamicInput => 0;

    /// <summary>
    /// Gets the total number of DC input.
    /// </summary>
    /// <value>The total number of DC input.</value>
    public override int TotalNumberOfDcInput => 0;

    /// <summary>
    /// Gets the total number of powered DC input.
    /// </summary>
    /// <value>The total number of powered DC input.</value>
    public override int TotalNumberOfPoweredDcInput => 0;

    /// <summary>
    /// Gets the total number of tacho input.
    /// </summary>
    /// <value>The total number of tacho input.</value>
    public override int TotalNumberOfTachoInput => 0;
    
    /// <summary>
    /// Gets the total number of powered tacho input.
    /// </summary>
    /// <value>The total amount of powered tacho input.</value>
    public override int TotalNumberOfPoweredTachoInput => 0;

    /// <summary>
    /// Gets the total amount of relays.
    /// </summary>
    /// <value>The total number of relays.</value>
    public override int TotalNumberOfRelays => 0;

    /// <summary>
    /// Gets the total number of dc outputs.
    /// </summary>
    /// <value>The total amount of dc outputs.</value>
    public override int TotalNumberOfDcOutputs => 0;

    /// <summary>
    /// The cast reaches the explicit interface implementation, which always yields an empty
    /// sequence, because this device has no input channels.
    /// </summary>
    IEnumerable<IInputChannel> IDevice.InputChannels => ((IDevice)this).GetInputChannels<IInputChannel>();

    /// <summary>
    /// Gets the element definition.
    /// </summary>
    /// <value>The element definition.</value>
    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <summary>
    /// Slots containing the processing blocks
    /// </summary>
    [CountValidation(LogicalOperation.MoreOrEqual, 0, "9E6CC13D-8C2E-43E1-ABF6-010B68B6FCEC", ValidationResultLevel.ActivationError)]
    public SlotCollection<OpcProcessingBlock> ProcessingBlocks
    {
      get { return GetValue<SlotCollection<OpcProcessingBlock>>("338ada6f-94b6-4a3f-a3af-8d4cfa59bcb8"); }
      set
      {
        SetValue(value, "afe14889-7796-4850-ade8-c0bed532636b");
      }
    }

    /// <summary>
    /// This returns the full slot collection, including empty or inactive slots.
    /// </summary>
    ISlotCollection ISystemWithProcessingSlotCollection.ProcessingBlocks => this.ProcessingBlocks;

    /// <summary>
    /// Gets the processing blocks of the device.
    /// </summary>
    /// <returns>Returns all supported processing blocks of the device.</returns>
    IEnumerable<OpcProcessingBlock> IOpcDevice.ProcessingBlocks => this.ProcessingBlocks.ActiveElements;

    /// <summary>
    /// Gets or sets the host name or address.
    /// </summary>
    /// <value>The host name or address.</value>
    [LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Opc.Opc), "HostNameOrAddress")]
    public string HostNameOrAddress
    {
      get { return GetValue<string>("3d106ce9-5e36-4d85-9b3b-3dccaf769633"); }
      set { SetValue(value, "8f38f120-e228-4cae-89ce-4c9a841c2f5e"); }
    }

    /// <summary>
    /// Gets or sets the OPC server name.
    /// </summary>
    /// <value>The OPC server name.</value>
    [LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Opc.Opc), "OpcServerName")]
    public string OpcServerName
    {
      get { return GetValue<string>("3371c064-7d46-41ad-a686-3857b448771a"); }
      set { SetValue(value, "415ace88-2506-4501-8ebd-ffd3b8b71f02"); }
    }

    /// <summary>
    /// Gets or sets if the client default authentication should be used or the defined credentials.
    /// </summary>
    /// <value>The use default authentication.</value>
    [DefaultValue(true)]
    public bool UseDefaultAuthentication
    {
      get { return GetValue<bool>("increase_32_gold_FM_ax_2024_WS_10"); }
      set { SetValue(value, "f8865c4f-d930-48de-86ef-b019a27b743f"); }
    }

    /// <summary>
    /// Gets or sets the username.
    /// </summary>
    /// <value>The username.</value>
    public string UserName
    {
      get { return GetValue<string>("b78ed88f-a8a0-4e22-9414-c40fa87359fd"); }
      set { SetValue(value, "7d0d0507-e51c-4258-896a-62f06e72debe"); }
    }

    /// <summary>
    /// Gets or sets the user password.
    /// </summary>
    /// <value>The user password.</value>
    public string UserPassword
    {
      get { return GetValue<string>("043bac47-c014-442a-8e7f-e0f8a919ef2b"); }
      set { SetValue(value, "7753ec7b-d583-4bc0-b88f-50f75ab6afc3"); }
    }

    /// <summary>
    /// Gets or sets the optional user domain.
    /// </summary>
    /// <value>The user domain.</value>
    public string UserDomain
    {
      get { return GetValue<string>("3747f4d8-7473-44b6-8862-53cc57d47813"); }
      set { SetValue(value, "ef6a3921-de53-4bd6-85c6-d98206ba0c14"); }
    }


    /// <summary>
    /// Gets or sets if the server default authentication should be used or the defined credentials.
    /// </summary>
    /// <value>The use OPC server default authentication.</value>
    [DefaultValue(true)]
    public bool UseOpcServerDefaultAuthentication
    {
      get { return GetValue<bool>("3626e2f2-10fd-4b99-af0a-31dda49d9200"); }
      set { SetValue(value, "7c2a2ec8-2f97-4548-a9f4-814b9c39ccee"); }
    }

    /// <summary>
    /// Gets or sets the OPC server username.
    /// </summary>
    /// <value>The OPC server username.</value>
    public string OpcServerUserName
    {
      get { return GetValue<string>("359b26bc-5f3d-4a27-ab2b-ec53e395db2a"); }
      set { SetValue(value, "2ffdfc02-04f4-4d9d-bcc4-6421f63c2ca6"); }
    }

    /// <summary>
    /// Gets or sets the OPC server user password.
    /// </summary>
    /// <value>The OPC server user password.</value>
    public string OpcServerUserPassword
    {
      get { return GetValue<string>("09c796a1-270c-4273-88b1-440b3b23b119"); }
      set { SetValue(value, "5418eb79-d1fa-46ec-8c67-46530a580888"); }
    }

    /// <summary>
    /// Gets or sets the optional OPC server user domain.
    /// </summary>
    /// <value>The OPC server user domain.</value>
    public string OpcServerUserDomain
    {
      get { return GetValue<string>("352d7e8b-1eb1-43b5-b672-8688336c8aca"); }
      set { SetValue(value, "8038c74a-cd01-4570-abf2-9c0a73e981ef"); }
    }

    /// <summary>
    /// Gets the slot collections of the System.
    /// </summary>
    /// <returns>The slot collections</returns>
    public IReadOnlyList<ISlotCollection> SlotCollections => new ISlotCollection[] { ProcessingBlocks };

    #endregion

    #region public methods

    /// <inheritdoc />
    public override void GetViews(List<ConfigurationView> views)
    {
      // The check keeps the view list free of duplicates when several nodes add the same view.
      if(!views.Contains(ConfigurationView.Hardware))
        views.Add(ConfigurationView.Hardware);
    }

    /// <summary>
    /// Gets the default name.
    /// </summary>
    /// <returns>System.String.</returns>
    public override string GetDefaultName()
    {
      // Null or empty server names fall back to the localized device name.
      if(String.IsNullOrEmpty(OpcServerName))
        return Localization.Packages.Opc.Opc.OpcDevice_Name;

      return OpcServerName;
    }

    /// <summary>
    /// Gets the validation rules.
    /// </summary>
    /// <returns>ValidationRuleSet.</returns>
    public override ValidationRuleSet GetValidationRules()
    {
      var baseRules = base.GetValidationRules();

      // At least one tag group is an error-level requirement. An empty host only produces a
      // warning.
      var rules = new List<IValidationRule>
      {
        new ValueComparisonValidationRule<OpcDevice>(ValidationResultLevel.ActivationError, d => d.ProcessingBlocks.Count,
          d => 0, ValueComparisonType.Greater,
          _ => Localization.Packages.Opc.Opc.NumberOfTagGroupsGreaterThanZero),
        new StringEmptyValidationRule<OpcDevice>(ValidationResultLevel.Warning, d=> d.HostNameOrAddress)
      };

      // These rules are combined with the base rule set, not used in place of it.
      return new ValidationRuleSet(GetType(), rules, baseRules);
    }

    /// <inheritdoc />
    IEnumerable<T> IDevice.GetInputChannels<T>()
    {
      return Enumerable.Empty<T>();
    }

    /// <inheritdoc />
    IEnumerable<TProcessingBlock> IDevice.GetProcessingBlocks<TProcessingBlock>()
    {
      return GetProcessingBlocks<TProcessingBlock>();
    }

    /// <inheritdoc />
    IEnumerable<TProcessingBlock> IDevice.GetProcessingBlocks<TProcessingBlock>(Func<TProcessingBlock, bool> filter)
    {
      return GetProcessingBlocks(filter);
    }

    /// <inheritdoc />
    Dictionary<Guid, TEntity> IDevice.GetEntities<TEntity>()
    {
      return GetEntities<TEntity>();
    }

    /// <inheritdoc />
    public void AddSlotElement(ISlot slot, IConfigurationNodeSlotElement slotElement)
    {
      // The element is placed directly into the given slot. The slot is not checked to belong to
      // ProcessingBlocks.
      slot.Object = slotElement;
    }

    /// <inheritdoc />
    public void RemoveSlotElement(IConfigurationNodeSlotElement slotElement)
    {
      // A null slotElement also fails this cast and reaches the exception.
      var element = slotElement as OpcProcessingBlock;
      if(element != null)
      {
        ProcessingBlocks.Remove(element);
        return;
      }

      // Only OPC processing blocks can be removed through this method. Any other element type
      // throws.
      throw new NotSupportedException();
    }

    /// <inheritdoc />
    public bool SupportsFormat(string format, PasteTargetInformation<ICopyableObject> pasteTargetInformation)
    {
      // The clipboard format must be a Guid that names a known node type. Anything else is
      // rejected.
      if(!Guid.TryParse(format, out Guid id) ||
         !ConfigurationNodeType.TryGetConfigurationNodeType(id, out ConfigurationNodeType pastedNodeType))
      {
        return false;
      }

      if(!(pasteTargetInformation is PasteSlotInformation<ICopyableObject> pasteSlotInformation) ||
         pasteSlotInformation.Slot.OwningCollection == null)
      {
        return false;
      }

      var slotIndex = pasteSlotInformation.Slot.Index;
      // Bounds are checked only for fixed-size collections. An unlimited collection accepts any
      // index, including -1 for a new slot.
      if(!pasteSlotInformation.Slot.OwningCollection.IsUnlimitedNumberOfSlots)
      {
        if(slotIndex < 0 || slotIndex >= pasteSlotInformation.Slot.OwningCollection.Count)
        {
          return false;
        }
      }
      
      var supportedNodeType = pasteSlotInformation.Slot.OwningCollection.GetSupportedNodeTypeAtIndex(slotIndex);

      return pastedNodeType.Is(supportedNodeType);
    }

    /// <inheritdoc />
    public bool CanPaste(ICopyableObject objectToPaste, PasteTargetInformation<ICopyableObject> pasteTargetInformation)
    {
      if(!(pasteTargetInformation is PasteSlotInformation<ICopyableObject> pasteSlotInformation) ||
         !(objectToPaste is IConfigurationNode configurationNode) ||
         pasteSlotInformation.Slot.OwningCollection == null)
      {
        return false;
      }

      // Every slot in an unlimited collection shares one supported type, so the type at index 0
      // stands for all of them.
      if(pasteSlotInformation.Slot.OwningCollection.IsUnlimitedNumberOfSlots)
      {
        return configurationNode.Type.Is(
          pasteSlotInformation.Slot.OwningCollection.GetSupportedNodeTypeAtIndex(0));
      }

      var slotIndex = pasteSlotInformation.Slot.Index;

      // In a fixed collection the slot index must lie in [0, Count) before its type is compared.
      return slotIndex >= 0 &&
             slotIndex < pasteSlotInformation.Slot.OwningCollection.Count &&
             configurationNode.Type.Is(pasteSlotInformation.Slot.OwningCollection
               .GetSupportedNodeTypeAtIndex(slotIndex));
    }

    /// <inheritdoc />
    public bool CanPasteSettings(object sourceObj, PasteTargetInformation<ICopyableObject> pasteTargetInformation)
    {
      // Settings can be pasted from any OpcDevice, whatever the target information.
      return sourceObj is OpcDevice;
    }

    /// <inheritdoc />
    public void Paste(ICopyableObject objectToPaste, PasteTargetInformation<ICopyableObject> pasteTargetInformation)
    {
      if(pasteTargetInformation is PasteSlotInformation<ICopyableObject> pasteSlotInformation &&
         objectToPaste is IConfigurationNode configurationNode)
      {
        // The target collection is the first one whose supported types accept the pasted node, not
        // the collection that owns the slot. Only one collection exists here, so the two coincide.
        var slotCollection = SlotCollections.FirstOrDefault(c => c.SupportedNodeTypes.Any(t => configurationNode.Type.Is(t)));

        if(slotCollection == null)
        {
          // If the pasted node type has no matching collection, the paste is skipped with a
          // warning instead of throwing.
          _logger.Warning("There is no supported slot collection for " + configurationNode.Type.Name);
          return;
        }

        // An index of -1 in an unlimited collection means the slot is not yet part of it, so the
        // slot is added before the object is inserted.
        if(slotCollection.IsUnlimitedNumberOfSlots && pasteSlotInformation.Slot.Index == -1)
        {
          slotCollection.Add(pasteSlotInformation.Slot);
        }

        slotCollection.InsertObject(pasteSlotInformation.Slot.Index, objectToPaste);
        return;
      }

      // Targets that are not slots, and objects that are not configuration nodes, go to the base
      // paste.
      base.Paste(objectToPaste);
    }

    /// <inheritdoc />
    public void PasteSettings(object sourceObj, PasteTargetInformation<ICopyableObject> pasteTargetInformation)
    {
      // The target information is not used. Settings are pasted onto this device as a whole.
      base.PasteSettings(sourceObj);
    }

    /// <inheritdoc />
    public override void GetProcessingBlocks<TProcessingBlock>(List<TProcessingBlock> list,
      Func<TProcessingBlock, bool> filter)
    {
      // Results are appended to the caller's list, which is not cleared first. A null filter takes
      // every active block of the requested type.
      list.AddRange(filter != null
        ? ProcessingBlocks.ActiveElements.OfType<TProcessingBlock>().Where(filter)
        : ProcessingBlocks.ActiveElements.OfType<TProcessingBlock>());
    }

    /// <inheritdoc />
    public override void GetEntities<TEntityType>(Dictionary<Guid, TEntityType> entities)
    { 
      // Only active blocks contribute entities.
      foreach(var pb in ProcessingBlocks.ActiveElements)
        pb.GetEntities(entities);
    }

    /// <inheritdoc />
    public override void RemoveReference(Lantaria.Common.Configuration.ConfigurationNode objToRemove,
      List<Lantaria.Common.Configuration.ConfigurationNode> modifiedObjects)
    {
      var modified = false;

      // A block is removed only if one with the same Id is active in this device. Blocks that
      // belong elsewhere leave this device unchanged.
      if(objToRemove is OpcProcessingBlock pb && ProcessingBlocks.ActiveElements.Any(ppb => ppb.Id.Equals(pb.Id)))
      {
        ProcessingBlocks.Remove(pb);
        modified = true;
      }

      if(modified)
      {
        // This device is added to modifiedObjects at most once, however many references are
        // removed.
        if(!modifiedObjects.Contains(this))
          modifiedObjects.Add(this);
      }

      // The base class runs on every call, whether or not a block was removed here.
      base.RemoveReference(objToRemove, modifiedObjects);
    }
    #endregion

    #region protected methods

    /// <inheritdoc />
    protected override void GetDevices(List<DeviceType> devices)
    {
      // Only one OPC device type entry is kept per list.
      if(!devices.Contains(OpcGlobalProvider.DeviceType))
        devices.Add(OpcGlobalProvider.DeviceType);
    }

    /// <inheritdoc />
    protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
    {
      base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

      switch (propertyName)
      {
        // When the value stored under this key is a processing-block collection, it gets the
        // shared descriptor so its slot names and allowed node type stay consistent.
        case "81a319b8-07dd-49b7-995c-ed70b1e3b2f8":
          if(newValue is SlotCollection<OpcProcessingBlock> slotCollection)
            slotCollection.Descriptor = _processingBlocksDescriptor;
          break;
        case "013a697d-a7b2-4f65-a990-49fa0b323970":
          // With auto naming, the displayed name follows GetDefaultName, which depends on the
          // server name, so Name is announced as changed.
          if(IsAutoNaming)
            RaisePropertyChanged("Name");
          break;
      }
    }

    /// <inheritdoc />
    protected override void GetChildren(List<IConfigurationNode> children)
    {
      base.GetChildren(children);

      children.AddRange(ProcessingBlocks);
    }

    /// <inheritdoc />
    protected override bool IsInView(ConfigurationView view)
    {
      return object.Equals(view, ConfigurationView.Hardware);
    }

    /// <inheritdoc />
    public override bool IsInvolvedInDevice(params DeviceType[] devices)
    {
      // This returns true only when the OPC device type is among the arguments. An empty argument
      // list gives false.
      return new List<DeviceType>(devices).Contains(OpcGlobalProvider.DeviceType);
    }

    /// <inheritdoc />
    protected override void CopyFrom(ch.AlraBex.Lantaria.Common.Configuration.ConfigurationNode sourceNode,
      ConfigCloneManager cloneManager)
    {
      base.CopyFrom(sourceNode, cloneManager);

      // Only the host, server name, disabled flag and active blocks are copied in this override.
      // Inactive slots are not carried over.
      if(sourceNode is OpcDevice device)
      {
        this.HostNameOrAddress = device.HostNameOrAddress;
        this.OpcServerName = device.OpcServerName;
        this.IsDisabled = device.IsDisabled;

        foreach(var opcProcessingBlock in device.ProcessingBlocks.ActiveElements)
        {
          // Blocks are cloned through the shared clone manager rather than shared with the source
          // device.
          this.ProcessingBlocks.Add(cloneManager.GetClone(opcProcessingBlock));
        }
      }
    }

    #endregion


    #region private methods

    private void Initialize()
    {
      // Both client and server authentication default to the built-in credentials, which matches
      // the DefaultValue(true) attributes.
      this.UseDefaultAuthentication = true;
      this.UseOpcServerDefaultAuthentication = true;
      // New devices point at the local machine until a host is set.
      this.HostNameOrAddress = DEFAULT_HOST_NAME;
      // Each initialization creates a fresh collection bound to the shared descriptor.
      this.ProcessingBlocks = new SlotCollection<OpcProcessingBlock>(_processingBlocksDescriptor);
      AddEventEntities();
    }

    private void AddEventEntities()
    {
      // The device raises system-generated events on connect and on disconnect.
      this.AddEventEntity(new LantariaSystemGeneratedEventEntity(EventDefinitionsProvider.DeviceConnection, this));
      this.AddEventEntity(new LantariaSystemGeneratedEventEntity(EventDefinitionsProvider.DeviceDisconnection, this));
    }

    private void CreateStateEntities()
    {
      // The connection state lets the device report whether it is currently connected to the
      // server.
      StateEntities.Add(new LantariaGenericStateEntity(StatesDefinitionProvider.DeviceConnection.Definition));
    }

    #endregion

    #region Constants

    /// <summary>
    /// The persistance definition
    /// </summary>
    public static readonly PersistedElementDefinition<OpcDevice> PersistanceDefinition;

    #endregion
  }
}
