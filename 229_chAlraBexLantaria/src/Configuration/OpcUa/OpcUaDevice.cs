/*
 * Models one OPC UA server connection as a hardware device in the configuration tree. It holds the
 * endpoint URL, security policy, message security mode and authentication, plus two unlimited slot
 * collections of processing blocks and states groups. Both constructors call Initialize to create
 * the collections and the connect/disconnect event entities, and later replacements of either
 * collection get the shared static descriptors again in HandleAfterNewValueSet. The device reports
 * no physical inputs or outputs. Validation, copy/paste, cloning and reference removal all work
 * through the two slot collections.
 */
namespace ch.AlraBex.Lantaria.Configuration.OpcUa;
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.PowerConsumption;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Configuration.Validation;
using ch.AlraBex.Lantaria.Localization.Packages.OpcUa;
using ch.AlraBex.Lantaria.OpcUa;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

/// <summary>
/// The object model for the OPC UA device used in CymeDor.
/// </summary>
[UniqueValidationClass("Root", "Name", "E16342C7-773A-46C2-B14D-61D7881B66A6", Level = ValidationResultLevel.ActivationError)]
[LocalizedDisplayName(typeof(OpcUa), nameof(OpcUa.OpcUaDevice_Name))]
public class OpcUaDevice : HardwareDevice, IOpcUaDevice
{
    #region Fields

    /// <summary>
    /// Shared descriptor for every ProcessingBlocks collection: unlimited slots, each accepting the
    /// OpcUaProcessingBlock node type, with a short name formatted from the 1-based index (slot
    /// index 0 is formatted with 1).
    /// </summary>
    private static readonly UnlimitedSlotCollectionDescriptor _processingBlocksDescriptor = new(
        new SlotDescriptor(OpcUaConfigurationNodeTypeProvider.OpcUaProcessingBlock, i => string.Format(OpcUa.ProcessingBlockSlotShortName, i + 1)), OpcUa.ProcessingBlocks);

    /// <summary>
    /// Same pattern for StatesGroups: unlimited slots of the OpcUaStatesGroup node type, named from
    /// the 1-based slot index.
    /// </summary>
    private static readonly UnlimitedSlotCollectionDescriptor _stateGroupsDescriptor = new(
        new SlotDescriptor(OpcUaConfigurationNodeTypeProvider.OpcUaStatesGroup, i => string.Format(OpcUa.StateGroupSlotShortName, i + 1)), OpcUa.StateGroups);

    /// <summary>
    /// Used only by Paste, to warn when no slot collection accepts the pasted node's type.
    /// </summary>
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(OpcUaDevice));

    #endregion

    #region Class Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="OpcUaDevice"/> class.
    /// </summary>
    public OpcUaDevice()
    {
        // Initialize runs first so the slot collections exist before anything reads
        // ProcessingBlocks or StatesGroups.
        this.Initialize();
        // Only this constructor adds the connection state entity and the anonymous default
        // authentication.
        this.CreateStateEntities();
        // HasSameSettings returns false while Authentication is null, so a new device starts with
        // a non-null anonymous value.
        this.Authentication = new OpcUaAnonymousAuthentication();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="OpcUaDevice"/> class.
    /// Private constructor for serialization.
    /// </summary>
    /// <param name="id">
    /// The object ID.
    /// </param>
    private OpcUaDevice(Guid id)
        : base(id)
    {
        // The id constructor is the factory used by PersistanceDefinition. It calls only
        // Initialize, so Authentication comes from the persisted value and no connection state
        // entity is created here.
        this.Initialize();
    }

    #endregion

    #region Events

    public CurrentConsumption DeviceCurrentConsumption { get; } = new CurrentConsumption();

    /// <summary>
    /// Empty array: the device has no power supply units, so it has no per-PSU efficiency values.
    /// </summary>
    public override float[] PowerEfficiencyPerPsu { get; } = Array.Empty<float>();

    /// <inheritdoc />
    public CurrentConsumption ConsumptionPerDynamicInput { get; } = new CurrentConsumption();

    /// <inheritdoc />
    public CurrentConsumption ConsumptionPerDcInput { get; } = new CurrentConsumption();

    /// <inheritdoc />
    public CurrentConsumption ConsumptionPerTacho { get; } = new CurrentConsumption();

    /// <inheritdoc />
    public CurrentConsumption ConsumptionPerRelay { get; } = new CurrentConsumption();

    /// <inheritdoc />
    public CurrentConsumption ConsumptionPerDcOutput { get; } = new CurrentConsumption();

    public override CurrentConsumption CurrentGenerationPerPsu { get; } = new CurrentConsumption();

    public override CurrentConsumption CurrentDeviceConsumption { get; } = new CurrentConsumption();

    public override SystemType SystemIdentifier { get; } = new SystemType(new Guid("00000000-0000-0000-0000-000000000000"));

    #endregion

    #region Properties

    /// <inheritdoc />
    protected override ConfigurationNodeType NodeType => OpcUaConfigurationNodeTypeProvider.OpcUaDevice;

    /// <inheritdoc />
    public SlotCollection<OpcUaProcessingBlock> ProcessingBlocks
    {
        // The value lives in the base property store under the property name. Assigning a new
        // collection goes through SetValue, which leads to HandleAfterNewValueSet reattaching the
        // shared descriptor.
        get => this.GetValue<SlotCollection<OpcUaProcessingBlock>>(nameof(this.ProcessingBlocks));
        set => this.SetValue(value, nameof(this.ProcessingBlocks));
    }

    /// <inheritdoc />
    ISlotCollection ISystemWithProcessingSlotCollection.ProcessingBlocks => this.ProcessingBlocks;

    /// <inheritdoc />
    public SlotCollection<OpcUaStatesGroup> StatesGroups
    {
        // Stored and reattached the same way as ProcessingBlocks, using the states-group
        // descriptor.
        get => this.GetValue<SlotCollection<OpcUaStatesGroup>>(nameof(this.StatesGroups));
        set => this.SetValue(value, nameof(this.StatesGroups));
    }

    [LocalizedDisplayName(typeof(OpcUa), nameof(OpcUa.OpcUaServerUrl))]
    public string OpcUaServerUrl
    {
        get => this.GetValue<string>(nameof(this.OpcUaServerUrl));
        // Changing the URL can change the default name; see HandleAfterNewValueSet and
        // GetDefaultName.
        set => this.SetValue(value);
    }

    [LocalizedDisplayName(typeof(OpcUa), nameof(OpcUa.SecurityPolicy))]
    public OpcUaSecurityPolicy SecurityPolicy
    {
        get => this.GetValue<OpcUaSecurityPolicy>(nameof(this.SecurityPolicy));
        set => this.SetValue(value);
    }

    [LocalizedDisplayName(typeof(OpcUa), nameof(OpcUa.MessageSecurityMode))]
    public OpcUaMessageSecurityMode MessageSecurityMode
    {
        get => this.GetValue<OpcUaMessageSecurityMode>(nameof(this.MessageSecurityMode));
        set => this.SetValue(value);
    }

    [LocalizedDisplayName(typeof(OpcUa), nameof(OpcUa.AuthenticationSettings))]
    public OpcUaAuthentication Authentication
    {
        get => this.GetValue<OpcUaAuthentication>(nameof(this.Authentication));
        set => this.SetValue(value);
    }

    /// <summary>
    /// The device does not sit in a numbered slot of a parent device, so the slot number is always
    /// null.
    /// </summary>
    int? IDevice.SlotNumber => null;

    /// <inheritdoc />
    public override IEnumerable<IDevice> Devices => Enumerable.Empty<IDevice>();

    public DeviceType DeviceType => OpcUaGlobalProvider.DeviceType;

    #region Inputs/Outputs

    /// <summary>
    /// The OPC UA device has no physical channels, so every per-device and total input/output count
    /// is fixed at zero.
    /// </summary>
    public int NumberOfDynamicInput => 0;
    public int NumberOfPoweredDynamicInput => 0;
    public int NumberOfDcInput => 0;
    public int NumberOfPoweredDcInput => 0;
    public int NumberOfTachoInput => 0;
    public int NumberOfPoweredTachoInput => 0;
    public int NumberOfRelays => 0;
    public int NumberOfDcOutputs => 0;

    public override int TotalNumberOfDynamicInput => 0;
    public override int TotalNumberOfPoweredDynamicInput => 0;
    public override int TotalNumberOfDcInput => 0;
    public override int TotalNumberOfPoweredDcInput => 0;
    public override int TotalNumberOfTachoInput => 0;
    public override int TotalNumberOfPoweredTachoInput => 0;
    public override int TotalNumberOfRelays => 0;
    public override int TotalNumberOfDcOutputs => 0;

    /// <summary>
    /// Goes through the explicit GetInputChannels implementation, which always yields an empty
    /// sequence.
    /// </summary>
    IEnumerable<IInputChannel> IDevice.InputChannels => ((IDevice)this).GetInputChannels<IInputChannel>();

    #endregion

    #endregion

    /// <inheritdoc />
    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <summary>
    /// Persists six properties on top of the HardwareDevice definition and creates instances
    /// through the private id constructor. Loading the two collections goes through their setters,
    /// so each loaded collection replaces the one Initialize created and gets the static
    /// descriptor.
    /// </summary>
    public static readonly PersistedElementDefinition<OpcUaDevice> PersistanceDefinition = new(
        nameof(OpcUaDevice),
        new IPropertyDefinition<OpcUaDevice>[]
        {
            new ObjectDefinition<OpcUaDevice, string>(nameof(OpcUaServerUrl), d => d.OpcUaServerUrl, (d, s) => d.OpcUaServerUrl = s),
            new ObjectDefinition<OpcUaDevice, OpcUaSecurityPolicy>(nameof(SecurityPolicy), d => d.SecurityPolicy, (d, s) => d.SecurityPolicy = s),
            new ObjectDefinition<OpcUaDevice, OpcUaMessageSecurityMode>(nameof(MessageSecurityMode), d => d.MessageSecurityMode, (d, s) => d.MessageSecurityMode = s),
            new ObjectDefinition<OpcUaDevice, OpcUaAuthentication>(nameof(Authentication), d => d.Authentication, (d, s) => d.Authentication = s),
            new ObjectDefinition<OpcUaDevice, SlotCollection<OpcUaProcessingBlock>>(nameof(ProcessingBlocks), n => n.ProcessingBlocks, (n, v) => n.ProcessingBlocks = v),
            new ObjectDefinition<OpcUaDevice, SlotCollection<OpcUaStatesGroup>>(nameof(StatesGroups), n => n.StatesGroups, (n, v) => n.StatesGroups = v)
        },
        id => new OpcUaDevice(id),
        HardwareDevice.PersistanceDefinition);

    #region Properties

    /// <inheritdoc />
    public override Uri Image => new("COMPONENTS/OpcUa/OpcUaDevice.png", UriKind.Relative);

    /// <inheritdoc />
    public IReadOnlyList<ISlotCollection> SlotCollections => new ISlotCollection[] { this.ProcessingBlocks, this.StatesGroups };

    /// <inheritdoc/>
    public bool HasSameSettings(IOpcUaDevice opcUaDevice)
    {
        // Requires a non-null URL and Authentication on this instance. When this URL is null the
        // result is false, even if the other device's URL is also null. The URL comparison uses
        // string.Equals, which is ordinal and case-sensitive. The enum settings must match
        // exactly.
        return this.OpcUaServerUrl != null && this.OpcUaServerUrl.Equals(opcUaDevice.OpcUaServerUrl) &&
               this.MessageSecurityMode.Equals(opcUaDevice.MessageSecurityMode) &&
               this.SecurityPolicy.Equals(opcUaDevice.SecurityPolicy) &&
               this.Authentication != null && this.Authentication.Equals(opcUaDevice.Authentication);
    }

    /// <inheritdoc />
    public override void GetViews(List<ConfigurationView> views)
    {
        // Adds the Hardware view at most once, so repeated calls from several nodes leave a single
        // entry.
        if (!views.Contains(ConfigurationView.Hardware))
        {
            views.Add(ConfigurationView.Hardware);
        }
    }

    /// <inheritdoc />
    public override string GetDefaultName()
    {
        return string.IsNullOrEmpty(this.OpcUaServerUrl) ? OpcUa.OpcUaDevice_Name : this.OpcUaServerUrl.Split('/').Last();
    }

    /// <inheritdoc />
    public override ValidationRuleSet GetValidationRules()
    {
        // The base rules become the parent set, so they are evaluated alongside the three rules
        // below.
        var baseSet = base.GetValidationRules();

        // Three rules. An activation error unless the two collection counts sum to more than zero.
        // A warning when the URL is empty. A warning rule that compares the active entities in
        // active processing blocks plus the active state entities in active states groups against
        // the licensed client tag/state count, using GreaterOrEquals.
        var validationRules = new List<IValidationRule>
        {
            new ValueComparisonValidationRule<OpcUaDevice>(
                ValidationResultLevel.ActivationError,
                valueGetter: a => a.ProcessingBlocks.Count + a.StatesGroups.Count,
                valueGetterReference: a => 0,
                valueComparisonType: ValueComparisonType.Greater,
                errorTemplate: _ => OpcUa.TotalNumberOfTagGroupsAndStatesGroupsGreaterThanZero),
            new StringEmptyValidationRule<OpcUaDevice>(
                ValidationResultLevel.Warning,
                valueGetter: a => a.OpcUaServerUrl),
            new ValueComparisonValidationRule<OpcUaDevice>(
                ValidationResultLevel.Warning,
                valueGetter: a =>
                    a.ProcessingBlocks.ActiveElements.SelectMany(pb => pb.Entities).Count(e => e.IsActive)
                    + a.StatesGroups.ActiveElements.SelectMany(sg => sg.StateEntities).Count(e => e.IsActive),
                valueGetterReference: a => OpcUaLicenseClientTagAndStateCountValidator.GetAllowedClientTagAndStateCount(),
                valueComparisonType: ValueComparisonType.GreaterOrEquals,
                errorTemplate: _ => OpcUa.NumberOfTagsAndStatesExceedLicenseCount)
        };

        return new ValidationRuleSet(this.GetType(), validationRules, parentValidationRuleSet: baseSet);
    }

    /// <inheritdoc />
    IEnumerable<T> IDevice.GetInputChannels<T>()
    {
        // Consistent with the zero channel counts: no input channel of any type is returned.
        return Enumerable.Empty<T>();
    }

    /// <inheritdoc />
    public void AddSlotElement(ISlot slot, IConfigurationNodeSlotElement slotElement)
    {
        // Only assigns the element to the given slot. It does not check which collection owns the
        // slot or whether the element's type fits it.
        slot.Object = slotElement;
    }

    /// <inheritdoc />
    public void RemoveSlotElement(IConfigurationNodeSlotElement slotElement)
    {
        // Dispatches on the runtime type to the matching collection. Any element that is neither a
        // processing block nor a states group throws NotSupportedException.
        switch (slotElement)
        {
            case OpcUaProcessingBlock processingBlock:
                this.ProcessingBlocks.Remove(processingBlock);
                break;
            case OpcUaStatesGroup stateGroup:
                this.StatesGroups.Remove(stateGroup);
                break;
            default:
                throw new NotSupportedException();
        }
    }

    public override void GetProcessingBlocks<TProcessingBlock>(List<TProcessingBlock> list, Func<TProcessingBlock, bool> filter)
    {
        // With a null filter, every active processing block of type TProcessingBlock is appended.
        // OfType silently drops blocks of other types before the filter runs.
        list.AddRange(filter != null
            ? this.ProcessingBlocks.ActiveElements.OfType<TProcessingBlock>().Where(filter)
            : this.ProcessingBlocks.ActiveElements.OfType<TProcessingBlock>());
    }

    public override void GetEntities<TEntityType>(Dictionary<Guid, TEntityType> entities)
    {
        // Collects entities from active processing blocks only. States groups are not visited and
        // the base implementation is not called here.
        foreach (var opcProcessingBlock in this.ProcessingBlocks.ActiveElements)
        {
            opcProcessingBlock.GetEntities(entities);
        }
    }

    /// <inheritdoc />
    public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
    {
        var isThisModified = false;

        // Membership is checked by Id among active elements only, and then the passed instance is
        // removed. A node that is absent or inactive leaves the collection unchanged.
        if (objToRemove is OpcUaProcessingBlock opcProcessingBlock && this.ProcessingBlocks.ActiveElements.Any(pb => pb.Id.Equals(opcProcessingBlock.Id)))
        {
            this.ProcessingBlocks.Remove(opcProcessingBlock);
            isThisModified = true;
        }

        if (objToRemove is OpcUaStatesGroup opcUaStatesGroup && this.StatesGroups.ActiveElements.Any(pb => pb.Id.Equals(opcUaStatesGroup.Id)))
        {
            this.StatesGroups.Remove(opcUaStatesGroup);
            isThisModified = true;
        }

        // This device is reported as modified at most once, even when both collections changed.
        if (isThisModified && !modifiedObjects.Contains(this))
        {
            modifiedObjects.Add(this);
        }

        // The base implementation still runs, so references held by HardwareDevice are cleaned up
        // as well.
        base.RemoveReference(objToRemove, modifiedObjects);
    }

    /// <inheritdoc />
    public bool SupportsFormat(string format, PasteTargetInformation<ICopyableObject> pasteTargetInformation)
    {
        // The clipboard format must parse as a GUID that names a registered configuration node
        // type; otherwise nothing can be pasted.
        if (!Guid.TryParse(format, out var nodeGuid) || !ConfigurationNodeType.TryGetConfigurationNodeType(nodeGuid, out var nodeType))
        {
            return false;
        }

        // Only slot targets that belong to a collection are accepted, so device-level paste
        // targets fail here.
        if (pasteTargetInformation is not PasteSlotInformation<ICopyableObject> pasteInformation || pasteInformation.Slot.OwningCollection == null)
        {
            return false;
        }

        // Bounds are enforced only for limited collections. For example, with Count 3 only indexes
        // 0 to 2 pass. Unlimited collections accept any index, including -1.
        var index = pasteInformation.Slot.Index;
        if (!pasteInformation.Slot.OwningCollection.IsUnlimitedNumberOfSlots)
        {
            if (index < 0 || index >= pasteInformation.Slot.OwningCollection.Count)
            {
                return false;
            }
        }

        // The node type must be the slot's supported type or derive from it, as decided by
        // ConfigurationNodeType.Is.
        var targetNodeType = pasteInformation.Slot.OwningCollection.GetSupportedNodeTypeAtIndex(index);
        return nodeType.Is(targetNodeType);
    }

    /// <inheritdoc />
    public bool CanPaste(ICopyableObject objectToPaste, PasteTargetInformation<ICopyableObject> pasteTargetInformation)
    {
        if (pasteTargetInformation is not PasteSlotInformation<ICopyableObject> pasteInformation || pasteInformation.Slot.OwningCollection == null || objectToPaste is not IConfigurationNode configurationNode)
        {
            return false;
        }

        // Unlimited collections use the type at index 0 as their representative type, so the slot
        // index is not checked in that case.
        if (pasteInformation.Slot.OwningCollection.IsUnlimitedNumberOfSlots)
        {
            return configurationNode.Type.Is(pasteInformation.Slot.OwningCollection.GetSupportedNodeTypeAtIndex(0));
        }

        var index = pasteInformation.Slot.Index;
        return index >= 0 && index < pasteInformation.Slot.OwningCollection.Count && configurationNode.Type.Is(pasteInformation.Slot.OwningCollection.GetSupportedNodeTypeAtIndex(index));
    }

    /// <inheritdoc />
    public bool CanPasteSettings(object sourceObj, PasteTargetInformation<ICopyableObject> pasteTargetInformation)
    {
        // Settings paste is allowed from any OpcUaDevice, whatever the target information.
        return sourceObj is OpcUaDevice;
    }

    /// <inheritdoc />
    public void Paste(ICopyableObject objectToPaste, PasteTargetInformation<ICopyableObject> pasteTargetInformation)
    {
        if (pasteTargetInformation is PasteSlotInformation<ICopyableObject> pasteInformation && objectToPaste is IConfigurationNode configurationNode)
        {
            // The target collection is chosen by node type from SlotCollections (ProcessingBlocks
            // first, then StatesGroups), not from the slot's own owning collection.
            var targetSlotCollection = this.SlotCollections.FirstOrDefault(c => c.SupportedNodeTypes.Any(t => configurationNode.Type.Is(t)));
            if (targetSlotCollection == null)
            {
                _logger.Warning("Target slot for given node not found. Node type: " + configurationNode.Type.Name);
                return;
            }

            // An index of -1 on an unlimited collection means a new slot: it is added to the
            // collection before the object is inserted.
            if (targetSlotCollection.IsUnlimitedNumberOfSlots && pasteInformation.Slot.Index == -1)
            {
                targetSlotCollection.Add(pasteInformation.Slot);
            }

            // Inserts at the slot's index, whether or not a slot was just added above.
            targetSlotCollection.InsertObject(pasteInformation.Slot.Index, objectToPaste);
        }
        else
        {
            // Targets that are not slots, or objects that are not configuration nodes, fall back
            // to the base paste.
            base.Paste(objectToPaste);
        }
    }

    /// <inheritdoc />
    public void PasteSettings(object sourceObj, PasteTargetInformation<ICopyableObject> pasteTargetInformation)
    {
        // The target information is ignored; the base implementation copies the settings.
        base.PasteSettings(sourceObj);
    }

    /// <inheritdoc/>
    protected override void GetDevices(List<DeviceType> devices)
    {
        // Registers the OPC UA device type once, leaving any existing entry as it is.
        if (!devices.Contains(OpcUaGlobalProvider.DeviceType))
        {
            devices.Add(OpcUaGlobalProvider.DeviceType);
        }
    }

    protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
    {
        // The base handling runs first, before the descriptor is reattached or Name change is
        // raised.
        base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

        switch (propertyName)
        {
            case nameof(this.ProcessingBlocks):
                // Whatever collection was assigned, whether from Initialize, loading or a caller,
                // ends up with the shared static descriptor that defines slot names and accepted
                // types.
                this.ProcessingBlocks.Descriptor = _processingBlocksDescriptor;
                break;

            case nameof(this.StatesGroups):
                this.StatesGroups.Descriptor = _stateGroupsDescriptor;
                break;

            case nameof(this.OpcUaServerUrl):
                // With auto-naming on, Name follows GetDefaultName, which reads the URL, so
                // listeners are told Name changed too.
                if (this.IsAutoNaming)
                {
                    this.RaisePropertyChanged(nameof(this.Name));
                }

                break;
        }
    }

    /// <inheritdoc />
    protected override void ValidateNode(ValidationResultCollection results)
    {
        base.ValidateNode(results);

        // Raises an activation error unless at least one child from GetChildren (base children,
        // processing blocks, states groups) is not locally disabled.
        this.ValidateProperty(
            d => d.GetChildren(),
            ValidationResultLevel.ActivationError,
            new Guid("1E6B9467-5ACA-41B4-92DB-F6CC8A651157"),
            nameof(OpcUa.NoDataContainerConfigured),
            new CountValidator<OpcUaDevice, IConfigurationNode>(ComparisonOperator.Greater, 0, CountValidator<IConfigurationNode>.IsNotLocalyDisabled),
            results);
    }

    protected override void GetChildren(List<IConfigurationNode> children)
    {
        base.GetChildren(children);

        // Both collections are enumerated as they are, without filtering to active elements.
        children.AddRange(this.ProcessingBlocks);
        children.AddRange(this.StatesGroups);
    }

    protected override bool IsInView(ConfigurationView view)
    {
        // The device appears only in the Hardware view, matching GetViews.
        return Equals(view, ConfigurationView.Hardware);
    }

    /// <inheritdoc/>
    public override bool IsInvolvedInDevice(params DeviceType[] devices)
    {
        // The params array is copied into a list only to call Contains on it; the method returns
        // true only when the OPC UA device type is among the arguments.
        var devicesArray = new List<DeviceType>(devices);
        return devicesArray.Contains(OpcUaGlobalProvider.DeviceType);
    }

    /// <inheritdoc/>
    protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
    {
        base.CopyFrom(sourceNode, cloneManager);

        if (sourceNode is OpcUaDevice opcUaDevice)
        {
            // The connection settings are copied by value.
            this.IsDisabled = opcUaDevice.IsDisabled;
            this.OpcUaServerUrl = opcUaDevice.OpcUaServerUrl;
            this.SecurityPolicy = opcUaDevice.SecurityPolicy;
            this.MessageSecurityMode = opcUaDevice.MessageSecurityMode;
            // Authentication is cloned so the copy does not share the source's instance; a null
            // source value stays null.
            this.Authentication = opcUaDevice.Authentication?.Clone();

            // Only active elements are cloned through the clone manager. They are appended to the
            // collections already created by this instance's constructor.
            foreach (var processingBlock in opcUaDevice.ProcessingBlocks.ActiveElements)
            {
                this.ProcessingBlocks.Add(cloneManager.GetClone(processingBlock));
            }

            foreach (var stateGroup in opcUaDevice.StatesGroups.ActiveElements)
            {
                this.StatesGroups.Add(cloneManager.GetClone<OpcUaStatesGroup>(stateGroup));
            }
        }
    }

    #endregion

    #region Methods

    private void Initialize()
    {
        // Both collections are created through their setters, so HandleAfterNewValueSet also fires
        // during construction.
        this.ProcessingBlocks = new SlotCollection<OpcUaProcessingBlock>(_processingBlocksDescriptor);
        this.StatesGroups = new SlotCollection<OpcUaStatesGroup>(_stateGroupsDescriptor);

        this.AddEventEntities();
    }

    private void AddEventEntities()
    {
        // The connection and disconnection events are added on every construction, including the
        // persistence path.
        this.AddEventEntity(new LantariaSystemGeneratedEventEntity(EventDefinitionsProvider.DeviceConnection, this, null));
        this.AddEventEntity(new LantariaSystemGeneratedEventEntity(EventDefinitionsProvider.DeviceDisconnection, this, null));
    }

    private void CreateStateEntities()
    {
        // Adds the device-connection state definition as a generic state entity; only the public
        // constructor calls this.
        this.StateEntities.Add(new LantariaGenericStateEntity(StatesDefinitionProvider.DeviceConnection.Definition));
    }

    IEnumerable<TProcessingBlock> IDevice.GetProcessingBlocks<TProcessingBlock>()
    {
        // The explicit IDevice members forward to the class's own overloads, so interface callers
        // and direct callers get the same results.
        return this.GetProcessingBlocks<TProcessingBlock>();
    }

    IEnumerable<TProcessingBlock> IDevice.GetProcessingBlocks<TProcessingBlock>(Func<TProcessingBlock, bool> filter)
    {
        return this.GetProcessingBlocks(filter);
    }

    Dictionary<Guid, TEntity> IDevice.GetEntities<TEntity>()
    {
        return this.GetEntities<TEntity>();
    }

    #endregion
}
