/*
 * Holds the machinery-view node that owns two slot collections: an open-ended one of custom
 * machine states and a fixed one-slot collection of transient machine states. New instances get
 * both collections from static descriptors in the parameterless constructor. Loading goes through
 * the Guid constructor, and the collections are then assigned through the property setters.
 * HandleAfterNewValueSet puts the same static descriptor back onto any collection assigned to
 * either property. Copy and paste run through SupportsFormat or CanPaste to check a target slot;
 * Paste then picks the first slot collection whose supported node types accept the pasted node and
 * inserts the node there.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.States
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
    using ch.AlraBex.Lantaria.Common.Configuration.Range;
    using ch.AlraBex.Lantaria.Common.Configuration.Slots;
    using ch.AlraBex.Lantaria.Localization.Packages.Common;
    using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
    using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
    using ch.AlraBex.Lantaria.Persistance.Definitions;
    using Base = ch.AlraBex.Lantaria.Localization.Packages.Common.Base;
    using Relays = ch.AlraBex.Lantaria.Localization.Packages.Vm600.Relays;

    /// <summary>
    /// The machine states container.
    /// </summary>
    public class MachineStatesContainer : StatesGroup, IConfigurationNodeWithSlots, ICopyableTarget<ICopyableObject>
    {
        /// <summary>
        /// The logger.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(
            typeof(MachineStatesContainer).FullName);

        /// <summary>
        /// The _custom machine states slot collection descriptor.
        /// </summary>
        private static readonly UnlimitedSlotCollectionDescriptor _customMachineStatesSlotCollectionDescriptor =
            new UnlimitedSlotCollectionDescriptor(
                new SlotDescriptor(
                    ConfigurationNodeTypeProvider.CustomMachineState,
                    n => string.Format(Base.CustomMachineState_DefaultName, n + 1)),
                Base.MachineStatesName,
                new Uri(Documentation.TheMachineStatesContainer));

        /// <summary>
        /// The number of transient machine states.
        /// </summary>
        private const int NUMBER_OF_TRANSIENT_MACHINE_STATES = 1;

        /// <summary>
        /// The _transient machine states slot collection descriptor.
        /// </summary>
        private static readonly FixedSizeCollectionDescriptor _transientMachineStatesSlotCollectionDescriptor =
            new FixedSizeCollectionDescriptor(
                new[]
                {
                    new Tuple<IntegerRange, SlotDescriptor>(
                        new IntegerRange(0, 0),
                        new SlotDescriptor(ConfigurationNodeTypeProvider.TransientMachineStates, a => string.Format(Base.TransientMachineStates_DefaultName)))
                },
                Relays.Name,
                new Uri(Documentation.TheMachineStatesContainer));

        /// <summary>
        /// The persistance definition.
        /// </summary>
        public new static readonly PersistedElementDefinition<MachineStatesContainer> PersistanceDefinition =
            new PersistedElementDefinition<MachineStatesContainer>(
                nameof(MachineStatesContainer),
                new IPropertyDefinition<MachineStatesContainer>[]
                {
                    new ObjectDefinition<MachineStatesContainer, SlotCollection<CustomMachineState>>($"{nameof(CustomMachineStatesSlotCollection)}", n => n.CustomMachineStatesSlotCollection, (n, sc) => n.CustomMachineStatesSlotCollection = sc),
                    new ObjectDefinition<MachineStatesContainer, SlotCollection<TransientMachineStates>>($"{nameof(TransientMachineStatesSlotCollection)}", n => n.TransientMachineStatesSlotCollection, (n, sc) => n.TransientMachineStatesSlotCollection = sc)
                },
                id => new MachineStatesContainer(id),
                StatesGroup.PersistanceDefinition,
                new[] { "2.3" });

        /// <inheritdoc />
        protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.MachineStatesContainer;

        /// <inheritdoc />
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Gets or sets the custom machine states.
        /// </summary>
        public SlotCollection<CustomMachineState> CustomMachineStatesSlotCollection
        {
            // The value lives in the base class's property storage. HandleAfterNewValueSet below
            // matches this property's name and attaches the custom-state descriptor to any
            // collection assigned here.
            get => GetValue<SlotCollection<CustomMachineState>>();
            set => SetValue(value);
        }

        /// <summary>
        /// Gets or sets the transient machine states.
        /// </summary>
        public SlotCollection<TransientMachineStates> TransientMachineStatesSlotCollection
        {
            get => GetValue<SlotCollection<TransientMachineStates>>();
            set => SetValue(value);
        }

        /// <inheritdoc />
        public override string Name
        {
            // The name always comes from the system-defined resource for this node, and the empty
            // setter discards any assigned name, so the node cannot be renamed.
            get => GetSystemNodeResourceString(SystemDefinedConfigurationNodeProvider.MachineStatesContainer, nameof(Name));
            set
            {
            }
        }

        /// <inheritdoc />
        public IReadOnlyList<ISlotCollection> SlotCollections => new ISlotCollection[]
                                                                 {
                                                                     CustomMachineStatesSlotCollection,
                                                                     TransientMachineStatesSlotCollection
                                                                 };

        /// <summary>
        /// Initializes a new instance of the <see cref="MachineStatesContainer"/> class.
        /// </summary>
        public MachineStatesContainer()
        {
            // Both collections share the static descriptors. For custom states, slot index n is
            // named by formatting the default name with n + 1, so slot 0 shows number 1 and slot 4
            // shows number 5.
            CustomMachineStatesSlotCollection = new SlotCollection<CustomMachineState>(_customMachineStatesSlotCollectionDescriptor);
            // The transient descriptor maps only the integer range 0 to 0 to its slot descriptor,
            // which gives exactly one slot, named by the transient default name.
            TransientMachineStatesSlotCollection = new SlotCollection<TransientMachineStates>(_transientMachineStatesSlotCollectionDescriptor);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MachineStatesContainer"/> class.
        /// </summary>
        /// <param name="id">
        /// The id.
        /// </param>
        private MachineStatesContainer(Guid id)
            : base(id)
        {
        }

        /// <inheritdoc />
        protected override bool IsInView(ConfigurationView view)
        {
            // The container appears only in the Machinery configuration view; every other view
            // excludes it.
            return view.Equals(ConfigurationView.Machinery);
        }

        /// <inheritdoc />
        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            // The base handling runs first. A null new value returns early, because the switch
            // below would otherwise read a collection that has just been cleared.
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
            if (newValue == null)
            {
                return;
            }

            // A collection assigned from outside, for example by the persistence definition's
            // setters during loading, gets the same static descriptor as one built by the
            // constructor, so slot naming and capacity stay consistent.
            switch (propertyName)
            {
                case nameof(CustomMachineStatesSlotCollection):
                    CustomMachineStatesSlotCollection.Descriptor = _customMachineStatesSlotCollectionDescriptor;
                    break;
                case nameof(TransientMachineStatesSlotCollection):
                    TransientMachineStatesSlotCollection.Descriptor = _transientMachineStatesSlotCollectionDescriptor;
                    break;
            }
        }

        /// <inheritdoc />
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            // Children are listed with all custom states first and the transient states after
            // them.
            CustomMachineStatesSlotCollection.ForEach(children.Add);
            TransientMachineStatesSlotCollection.ForEach(children.Add);
        }

        public void AddSlotElement(ISlot slot, IConfigurationNodeSlotElement slotElement)
        {
            // The element is placed straight into the given slot; nothing checks which collection
            // owns that slot or whether the element's type suits it.
            slot.Object = slotElement;
        }

        public void RemoveSlotElement(IConfigurationNodeSlotElement slotElement)
        {
            // Removal dispatches on the element's runtime type. Element types other than the two
            // handled here are ignored.
            switch (slotElement)
            {
                case CustomMachineState customMachineState:
                    CustomMachineStatesSlotCollection.Remove(customMachineState);
                    return;
                case TransientMachineStates transientMachineStates:
                    TransientMachineStatesSlotCollection.Remove(transientMachineStates);
                    break;
            }
        }

        /// <inheritdoc />
        public bool SupportsFormat(string format, PasteTargetInformation<ICopyableObject> pasteTargetInformation)
        {
            // The format must parse as a Guid that names a known node type; a string that is not a
            // Guid, or an unknown Guid, returns false.
            if (!Guid.TryParse(format, out Guid guid) || !ConfigurationNodeType.TryGetConfigurationNodeType(guid, out ConfigurationNodeType objectCopyableType))
            {
                return false;
            }

            // Only slot-based paste targets whose slot belongs to a collection are accepted.
            if (!(pasteTargetInformation is PasteSlotInformation<ICopyableObject> pasteSlotInformation)
                || pasteSlotInformation.Slot.OwningCollection == null)
            {
                return false;
            }

            var slotIndex = pasteSlotInformation.Slot.Index;
            // Bounds are checked only for fixed-size collections. In an unlimited collection any
            // index, including -1, reaches GetSupportedNodeTypeAtIndex unchecked.
            if (!pasteSlotInformation.Slot.OwningCollection.IsUnlimitedNumberOfSlots)
            {
                // For a fixed collection with Count 1, index 0 passes, while 1 or -1 returns
                // false.
                if (slotIndex < 0 || slotIndex >= pasteSlotInformation.Slot.OwningCollection.Count)
                {
                    return false;
                }
            }

            var supportedSlotNodeType = pasteSlotInformation.Slot.OwningCollection.GetSupportedNodeTypeAtIndex(slotIndex);

            // The parsed type must satisfy Is against the type the owning collection supports at
            // that index.
            return objectCopyableType.Is(supportedSlotNodeType);
        }

        /// <inheritdoc />
        public bool CanPaste(
            ICopyableObject objectToPaste,
            PasteTargetInformation<ICopyableObject> pasteTargetInformation)
        {
            // Unlike SupportsFormat, this check works on the actual object, which must be a
            // configuration node.
            if (!(pasteTargetInformation is PasteSlotInformation<ICopyableObject> pasteSlotInformation)
                || pasteSlotInformation.Slot.OwningCollection == null
                || !(objectToPaste is IConfigurationNode copyNode))
            {
                return false;
            }

            // For unlimited collections the type supported at index 0 stands for the whole
            // collection, so the slot's own index is not consulted.
            if (pasteSlotInformation.Slot.OwningCollection.IsUnlimitedNumberOfSlots)
            {
                return copyNode.Type.Is(pasteSlotInformation.Slot.OwningCollection.GetSupportedNodeTypeAtIndex(0));
            }

            // Fixed collections need an index within 0 to Count - 1 and a node type compatible
            // with that index.
            var slotIndex = pasteSlotInformation.Slot.Index;
            return slotIndex >= 0 && slotIndex < pasteSlotInformation.Slot.OwningCollection.Count
                   && copyNode.Type.Is(pasteSlotInformation.Slot.OwningCollection.GetSupportedNodeTypeAtIndex(slotIndex));
        }

        /// <inheritdoc />
        public bool CanPasteSettings(object sourceObj, PasteTargetInformation<ICopyableObject> pasteTargetInformation)
        {
            // Settings can be pasted only from another container of this class; the target
            // information plays no part.
            return sourceObj is MachineStatesContainer;
        }

        /// <inheritdoc />
        public void Paste(ICopyableObject objectToPaste, PasteTargetInformation<ICopyableObject> pasteTargetInformation)
        {
            if (pasteTargetInformation is PasteSlotInformation<ICopyableObject> pasteSlotInformation
                && objectToPaste is IConfigurationNode copyableNode)
            {
                // The target collection is chosen from the node's type rather than from the slot's
                // owning collection, and the first match in SlotCollections order wins: custom
                // states before transient states.
                var targetSlotCollections = SlotCollections.FirstOrDefault(c => c.SupportedNodeTypes.Any(t => copyableNode.Type.Is(t)));
                if (targetSlotCollections == null)
                {
                    // An unsupported node type is logged as a warning, and the container stays
                    // unchanged.
                    _logger.Warning($"Not supported paste type: {copyableNode.Type.Name}");
                    return;
                }

                // On an unlimited collection, an index of -1 causes the slot itself to be added to
                // the collection before the insert.
                if (targetSlotCollections.IsUnlimitedNumberOfSlots && pasteSlotInformation.Slot.Index == -1)
                {
                    targetSlotCollections.Add(pasteSlotInformation.Slot);
                }

                // The object is inserted at the slot's index, which can still be -1 after the slot
                // was added above.
                targetSlotCollections.InsertObject(pasteSlotInformation.Slot.Index, objectToPaste);

            }
            else
            {
                // Targets that are not slots, or objects that are not configuration nodes, fall
                // back to the single-argument Paste overload.
                Paste(objectToPaste);
            }
        }

        /// <inheritdoc />
        public void PasteSettings(object sourceObj, PasteTargetInformation<ICopyableObject> pasteTargetInformation)
        {
            // The target information is dropped, and the single-argument overload does the work.
            PasteSettings(sourceObj);
        }
    }
}
