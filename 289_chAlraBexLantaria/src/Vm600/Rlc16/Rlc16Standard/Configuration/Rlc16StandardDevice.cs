/*
 * Models the standard Rlc16 card, which has a fixed relay slot collection and an unlimited logical
 * function slot collection. Each collection carries a descriptor that names new entries and states
 * which node type they take. A new device builds both collections in its constructor. Whenever
 * either collection property is replaced, HandleAfterNewValueSet reattaches the matching
 * descriptor and moves slot event subscriptions to the new collection. Pasting goes through
 * CanPaste to check the target slot's type, then through Paste to pick the collection whose types
 * match and insert the node; pasted relays are also rechecked for bus usage.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions.Gates;
using ch.AlraBex.Lantaria.Common.Configuration.PowerConsumption;
using ch.AlraBex.Lantaria.Common.Configuration.Relays;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Configuration.Rlc16;
using ch.AlraBex.Lantaria.Discovery;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.ObjectDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Vm600.Bus;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Configuration;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Standard.Configuration.Relays;

namespace ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Standard.Configuration
{
    [LocalizedDisplayName(typeof(Localization.Packages.Vm600.Base), "Rlc16Standard_Name")]
    public class Rlc16StandardDevice : Rlc16Device
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(Rlc16StandardDevice));

        /// <summary>
        /// Indices 0 to 15 map to relay slots. Names are one-based, so index 0 is formatted through
        /// RelayDefaultName with 1.
        /// </summary>
        private static readonly FixedSizeCollectionDescriptor _relaysDescriptor = new FixedSizeCollectionDescriptor(
            new[] { new Tuple<Common.Configuration.Range.IntegerRange, SlotDescriptor>(new Common.Configuration.Range.IntegerRange(0, 15),
                new SlotDescriptor(Rlc16ConfigurationNodeTypeProvider.Rlc16StandardRelay,
                    i =>
                        string.Format(Localization.Packages.Vm600.Relays.RelayDefaultName,
                            i + 1))) },
            Localization.Packages.Vm600.Relays.Name, new Uri(ImageSourcePathConstants.RelaysImageSourcePath));

        /// <summary>
        /// Logical function slots have no fixed count. Each gets a one-based default name, so the
        /// slot at index 2 is formatted with 3.
        /// </summary>
        private static readonly UnlimitedSlotCollectionDescriptor _logicalFunctionDescriptor =
            new UnlimitedSlotCollectionDescriptor(
            new SlotDescriptor(Rlc16ConfigurationNodeTypeProvider.Rlc16StandardLogicalFunction,
                i =>
                    string.Format(Localization.Packages.Vm600.Base.LogicalFunctionDefault_Name,
                        i + 1)),
            Localization.Packages.Vm600.Base.LogicalFunctions_Name, new Uri(ImageSourcePathConstants.LogicalFunctionsImageSourcePath));

        #region Persistence

        public static readonly PersistedElementDefinition<Rlc16StandardDevice> PersistanceDefinition = 
            new PersistedElementDefinition<Rlc16StandardDevice>(
                nameof(Rlc16StandardDevice), new ObjectDefinition.PropertyDefinition.IPropertyDefinition<Rlc16StandardDevice>[] {},
                id => new Rlc16StandardDevice(id), Rlc16Device.PersistanceDefinition);
        #endregion            

        #region Properties

        protected override ConfigurationNodeType NodeType =>
            Rlc16ConfigurationNodeTypeProvider.Rlc16StandardDevice;

        public override DeviceType DeviceType => GlobalProvider.Rlc16StandardDeviceType;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public override CurrentConsumption DeviceCurrentConsumption { get; } = new CurrentConsumption(0.65f, -0.0021f);

        #endregion        

        #region Constructor
        /// <summary>
        /// Only this constructor creates the slot collections. The Guid constructor leaves them for
        /// later assignment, which HandleAfterNewValueSet handles by attaching descriptors.
        /// </summary>
        public Rlc16StandardDevice()
        {
            IsAutoNaming = true;
            InitializeSlotCollection();            
        }

        public Rlc16StandardDevice(Guid id) : base(id) { }
        #endregion

        #region Methods

        public override string GetDefaultName()
        {
            // Outside a slot, the plain localized name is used, falling back to an empty string if
            // it is null. Inside a slot, the index is appended with two digits, so index 3 gives
            // the name followed by #03.
            return Slot == null ? Localization.Packages.Vm600.Base.Rlc16Standard_Name ?? "" : $"{Localization.Packages.Vm600.Base.Rlc16Standard_Name} #{Slot.Index:00}";
        }

        public override bool CanPaste(ICopyableObject objectToPaste, PasteTargetInformation<ICopyableObject> pasteTargetInformation)
        {

            // Accepts only configuration nodes pasted into a slot that belongs to a collection;
            // every other combination returns false.
            if (pasteTargetInformation is PasteSlotInformation<ICopyableObject> pastSlotInformation && pastSlotInformation.Slot.OwningCollection != null)
            {
                if (objectToPaste is IConfigurationNode configurationNodeToPaste)
                {
                    return CanPasteConfigurationNode(pastSlotInformation.Slot, configurationNodeToPaste);
                }
            }

            return false;
        }

        public override void Paste(ICopyableObject objectToPaste, PasteTargetInformation<ICopyableObject> pasteTargetInformation)
        {
            if (pasteTargetInformation is PasteSlotInformation<ICopyableObject> pastSlotInformation)
            {
                if (objectToPaste is IConfigurationNode configurationNodeToPaste)
                {
                    PasteConfigurationNode(pastSlotInformation.Slot, configurationNodeToPaste);
                    return;
                }
            }
            // Targets that are not slots, and objects that are not configuration nodes, fall back
            // to the base paste, which receives no target information.
            base.Paste(objectToPaste);            
        }

        public override bool CanPasteSettings(object sourceObj, PasteTargetInformation<ICopyableObject> pasteTargetInformation)
        {
            return sourceObj is Rlc16StandardDevice;
        }

        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

            // A null new value stops here after the base handling, so no descriptor is attached
            // and no subscriptions are moved.
            if (newValue == null)
            {
                return;
            }

            if (propertyName == nameof(LogicalFunctions))
            {
                // Reassigning the shared static descriptor gives collections set from outside the
                // constructor the same naming and type rules as freshly built ones.
                LogicalFunctions.Descriptor = _logicalFunctionDescriptor;
                HandleSlotEventsSubscriptions(previousValue as ISlotCollection, newValue as ISlotCollection);
            }
            else if (propertyName == nameof(Relays))
            {
                Relays.Descriptor = _relaysDescriptor;
                HandleSlotEventsSubscriptions(previousValue as ISlotCollection, newValue as ISlotCollection);
            }
        }

        #endregion

        #region Private methods

        private void InitializeSlotCollection()
        {
            LogicalFunctions = new SlotCollection<Rlc16LogicalFunction>(_logicalFunctionDescriptor);
            Relays = new SlotCollection<Rlc16.Configuration.Relays.IRlc16Relay>(_relaysDescriptor);
        }

        private bool CanPasteConfigurationNode(ISlot slot, IConfigurationNode configurationNode)
        {
            // An unlimited collection is checked against the type at index 0 for every slot,
            // including a new slot whose index is not yet valid.
            if (slot.OwningCollection.IsUnlimitedNumberOfSlots)
            {
                return configurationNode.Type.Is(slot.OwningCollection.GetSupportedNodeTypeAtIndex(0));
            }
            var slotIndex = slot.Index;
            // Fixed collections reject indices below zero or at Count and above before the type
            // lookup.
            if(slotIndex < 0 || slotIndex >= slot.OwningCollection.Count)
            {
                return false;
            }
            return
                configurationNode.Type.Is(slot.OwningCollection.GetSupportedNodeTypeAtIndex(slotIndex));
        }

        private void PasteConfigurationNode(ISlot slot, IConfigurationNode configurationNode)
        {
            // The target collection is found by node type rather than taken from the slot: the
            // first collection whose supported types the node satisfies is chosen.
            ISlotCollection slotCollection = SlotCollections.FirstOrDefault(c => c.SupportedNodeTypes.Any(t => configurationNode.Type.Is(t)));
            if(slotCollection==null)
            {
                _logger.Warning("Cannot paste " + configurationNode.Type.Name, Array.Empty<object>());
                return;
            }
            // Index -1 marks a slot that is not yet in an unlimited collection, so it is added
            // first, and InsertObject then reads slot.Index after the add.
            if (slotCollection.IsUnlimitedNumberOfSlots && slot.Index==-1)
            {
                slotCollection.Add(slot);
            }
            slotCollection.InsertObject(slot.Index, configurationNode);
            if(configurationNode is Rlc16StandardRelay relay)
            {
                // A pasted relay keeps its input only if the bus usage update succeeds; otherwise
                // the input is cleared. A relay with no input skips the check.
                if (relay.Input!=null && !BusUsageHelper.TryUpdateBusUsageForPastedRlc16Relay(relay))
                {
                    relay.Input = null;
                }
            }
        }

        #endregion
    }
}
