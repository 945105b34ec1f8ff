using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Logging;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ServerResources = ch.AlraBex.Lantaria.Localization.Packages.Common.Server;

namespace ch.AlraBex.Lantaria.Common.Configuration.Hardware
{
    /// <summary>
    /// Represents a configuration node of Type <see cref="ConfigurationNodeType.Server"/> and is the singleton root of the hardware view.
    /// </summary>
    public class Server : ConfigurationNode, ISlotCollectionsOwner
    {
        #region fields

        /// <summary>
        /// The descriptor is shared by every Server and is reassigned to any collection set on
        /// ProcessingBlocks, so all servers show the same slot names and collection label. The slot
        /// name is built from the zero-based index plus one, so slot 0 is shown with the number 1.
        /// </summary>
        private static readonly UnlimitedSlotCollectionDescriptor _processingBlocksDescriptor =
            new UnlimitedSlotCollectionDescriptor(
                new SlotDescriptor(ConfigurationNodeTypeProvider.ServerProcessingBlock, i => string.Format(ServerResources.ProcessingBlockSlotShortName, i + 1), null, null, true),
                ServerResources.ProcessingBlocks, null, null);
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(Server));

        #endregion fields

        #region public constructors

        /// <summary>
        /// Public static readonly part
        /// </summary>
        public static readonly PersistedElementDefinition<Server> PersistanceDefinition =
            new PersistedElementDefinition<Server>("Server", new IPropertyDefinition<Server>[]
                {
                    new ObjectDefinition<Server, SlotCollection<ServerProcessingBlock>>("ProcessingBlocks", n => n.ProcessingBlocks, (n, v) => n.ProcessingBlocks = v, true),
                },
                id => new Server(id), ConfigurationNode.PersistanceDefinition, "Type", "Achnowledge");

        /// <summary>
        /// Instance overriden part of <see cref="PersistanceDefinition"/>
        /// </summary>
        public override Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition => Server.PersistanceDefinition;

        #endregion public constructors

        #region protected constructors

        /// <summary>
        /// Gets the <see cref="ConfigurationNodeType"/> of the node.
        /// </summary>
        protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.Server;

        /// <summary>
        /// Gets the string which identifies the extention point specific to this class.
        /// </summary>
        protected override string HardwareUserId => "HardwareUserId";

        #endregion protected constructors

        #region public properties

        /// <summary>
        /// Gets the <see cref="LantariaConfiguration"/> parent.
        /// </summary>
        [DependsOnProperty(nameof(Parent))]
        public LantariaConfiguration Configuration => GetValue<LantariaConfiguration>("Configuration");

        /// <summary>
        /// Gets the name of the node.
        /// </summary>
        public override string Name
        {
            get
            {
                // The name always comes from the system node resources, so every Server reports
                // the same localized name whatever was persisted.
                return GetSystemNodeResourceString(SystemDefinedConfigurationNodeProvider.LantariaServer, nameof(Name));
            }
            // Assignments are ignored without error, so a caller or a loader that sets Name sees
            // no change and gets no exception.
            set
            {
                // Does nothing as we don't allow clients to set this System node Name
            }
        }

        /// <summary>
        /// Gets the description of the node.
        /// </summary>
        public override string Description
        {
            get
            {
                return GetSystemNodeResourceString(SystemDefinedConfigurationNodeProvider.LantariaServer, nameof(Description));
            }
            // Assignments are ignored without error, like Name, because the description is always
            // read from the system node resources.
            set
            {
                // Does nothing as we don't allow clients to set this System node Description
            }
        }

        /// <summary>
        /// Gets the processing blocks.
        /// </summary>
        public SlotCollection<ServerProcessingBlock> ProcessingBlocks
        {
            get { return GetValue<SlotCollection<ServerProcessingBlock>>(nameof(ProcessingBlocks)); }
            set { SetValue(value, nameof(ProcessingBlocks)); }
        }

        /// <summary>
        /// A new array is built on each call, so it always reflects the current ProcessingBlocks
        /// instance, even after that property has been replaced.
        /// </summary>
        public IReadOnlyList<ISlotCollection> SlotCollections => new[] { ProcessingBlocks };

        #endregion public properties

        #region internal constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Server"/> class.
        /// </summary>
        internal Server()
        {
            // Both constructors run the same setup, so a server created fresh and one created with
            // a known id both start with an empty processing block collection and the same health
            // events.
            Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Server"/> class.
        /// </summary>
        /// <param name="id">The identifier.</param>
        protected Server(Guid id)
            : base(id)
        {
            Initialize();
        }

        #endregion internal constructors

        #region public methods

        /// <summary>
        /// Adds the views in which the node is at least visible to the given list.
        /// </summary>
        public override void GetViews(List<ConfigurationView> views)
        {
            // The check keeps the list free of duplicates when several nodes add their views to
            // the same list.
            if (!views.Contains(ConfigurationView.Hardware))
            {
                views.Add(ConfigurationView.Hardware);
            }
        }

        /// <summary>
        /// Retrieves a list of specified type entities
        /// </summary>
        public Dictionary<Guid, TEntityType> GetEntities<TEntityType>()
            where TEntityType : class, DataEntities.IDataEntity
        {
            Dictionary<Guid, TEntityType> entities = new Dictionary<Guid, TEntityType>();
            // The blocks add into one shared dictionary keyed by Guid, so entities found under
            // several blocks are gathered in a single map.
            GetEntities<TEntityType>(entities);
            return entities;
        }

        /// <summary>
        /// Retrieves a list of specified type entities
        /// </summary>
        /// <param name="entities">The dictionary to fill with the entities.</param>
        public void GetEntities<TEntityType>(Dictionary<Guid, TEntityType> entities)
            where TEntityType : class, DataEntities.IDataEntity
        {
            // Only active elements are visited, so blocks sitting in inactive slots add no
            // entities.
            foreach (ServerProcessingBlock block in ProcessingBlocks.ActiveElements)
            {
                block.GetEntities(entities);
            }
        }

        /// <summary>
        /// The owner of the an instance of type "ConfigurationNode" should implement this method in order to remove correctly "Components" references of this object.
        /// </summary>
        /// <param name="objToRemove">The prospective component to remove.</param>
        /// <param name="modifiedObjects">List of modified objects.</param>
        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            var modified = false;
            // The block is removed only if an active element has the same Id, so a block held
            // elsewhere or already removed leaves this server untouched.
            if (objToRemove is ServerProcessingBlock pb && ProcessingBlocks.ActiveElements.Any(p => p.Id.Equals(pb.Id)))
            {
                ProcessingBlocks.Remove(pb);
                modified = true;
            }

            // The server is listed at most once in modifiedObjects, even when several references
            // are removed in the same pass.
            if (modified && !modifiedObjects.Contains(this))
            {
                modifiedObjects.Add(this);
            }

            // The base class runs even when no processing block matched, so it can remove
            // references that it tracks itself.
            base.RemoveReference(objToRemove, modifiedObjects);
        }

        /// <summary>
        /// Checks whether a copyable source can be pasted to a certain target, determined through its supported format and target checks.
        /// </summary>
        /// <param name="format">The copy type.</param>
        /// <param name="pasteTargetInformation">Information about the target to paste to.</param>
        /// <returns>Returns true if the copyable can be pasted to the target, else false.</returns>
        public bool SupportsFormat(string format, PasteTargetInformation<ICopyableObject> pasteTargetInformation)
        {
            // The format must be the Guid text of a known node type; any other string rejects the
            // paste before the target is looked at.
            if (!Guid.TryParse(format, out var formatId) || !ConfigurationNodeType.TryGetConfigurationNodeType(formatId, out var objToCopyType))
            {
                return false;
            }

            var slotInformation = pasteTargetInformation as PasteSlotInformation<ICopyableObject>;

            // A target that is not a slot, or a slot with no owning collection, never accepts the
            // paste.
            if (slotInformation?.Slot.OwningCollection == null)
            {
                return false;
            }

            var slotIndex = slotInformation.Slot.Index;

            // Unlimited collections skip the bounds check because their slots are not limited by
            // Count; this includes the index -1 that Paste treats as a request to append.
            if (!slotInformation.Slot.OwningCollection.IsUnlimitedNumberOfSlots)
            {
                if (slotIndex < 0 || slotIndex >= slotInformation.Slot.OwningCollection.Count)
                {
                    return false;
                }
            }

            var nodeTypeInSlot = slotInformation.Slot.OwningCollection.GetSupportedNodeTypeAtIndex(slotIndex);
            // The copied type must be the slot's supported type or a type derived from it, as
            // decided by Is.
            return objToCopyType.Is(nodeTypeInSlot);
        }

        /// <summary>
        /// Determines whether the specified object to paste can be pasted over at given target position.
        /// </summary>
        /// <param name="objectToPaste">The object to paste.</param>
        /// <param name="pasteTargetInformation">Information about the target to paste to.</param>
        /// <returns>
        ///   <c>true</c> if the specified object to paste can be pasted at the given target; otherwise, <c>false</c>.
        /// </returns>
        public bool CanPaste(ICopyableObject objectToPaste, PasteTargetInformation<ICopyableObject> pasteTargetInformation)
        {
            if (!(pasteTargetInformation is PasteSlotInformation<ICopyableObject> slotInformation) ||
                slotInformation.Slot.OwningCollection == null ||
                !(objectToPaste is IConfigurationNode nodeToCelectr))
            {
                return false;
            }

            // For unlimited collections the type is checked against index 0, which assumes that
            // every slot in such a collection supports the same node type.
            if (slotInformation.Slot.OwningCollection.IsUnlimitedNumberOfSlots)
            {
                return nodeToCelectr.Type.Is(slotInformation.Slot.OwningCollection.GetSupportedNodeTypeAtIndex(0));
            }

            var slotIndex = slotInformation.Slot.Index;
            // Fixed collections need an index within 0 up to Count - 1; for example, with Count 4,
            // index 4 is refused.
            return slotIndex >= 0 && slotIndex < slotInformation.Slot.OwningCollection.Count &&
                nodeToCelectr.Type.Is(slotInformation.Slot.OwningCollection.GetSupportedNodeTypeAtIndex(slotIndex));
        }

        /// <summary>
        /// Determines whether the specified source can be pasted its settings over at given target position.
        /// </summary>
        /// <param name="sourceObj">The source object.</param>
        /// <param name="pasteTargetInformation">Information about the target to paste to.</param>
        /// <returns>
        ///   <c>true</c> if the specified source can be pasted its settings over at given target position; otherwise, <c>false</c>.
        /// </returns>
        public bool CanPasteSettings(object sourceObj, PasteTargetInformation<ICopyableObject> pasteTargetInformation)
        {
            // Settings can be pasted only from another Server; the target position is not used.
            return sourceObj is Server;
        }

        /// <summary>
        /// Pastes the specified object to paste at a given target position.
        /// </summary>
        /// <param name="objectToPaste">The object to paste.</param>
        /// <param name="pasteTargetInformation">Information about the target to paste to.</param>
        public void Paste(ICopyableObject objectToPaste, PasteTargetInformation<ICopyableObject> pasteTargetInformation)
        {
            if (pasteTargetInformation is PasteSlotInformation<ICopyableObject> slotInformation && objectToPaste is IConfigurationNode nodeToCopy)
            {
                // The target is the first collection whose supported types match the node, not the
                // collection that owns the slot. This gives the same result here because
                // ProcessingBlocks is the only collection.
                var targetCollection = SlotCollections.FirstOrDefault(c => c.SupportedNodeTypes.Any(t => nodeToCopy.Type.Is(t)));
                if (targetCollection == null)
                {
                    _logger.Warning(
                        "No valid slot collection to paste the node to, object to paste: " + nodeToCopy.Type.Name);
                    return;
                }

                // An index of -1 on an unlimited collection means that the slot is new, so it is
                // added before the object is inserted into it.
                if (targetCollection.IsUnlimitedNumberOfSlots && slotInformation.Slot.Index == -1)
                {
                    targetCollection.Add(slotInformation.Slot);
                }

                // InsertObject is also called with the index of a slot that was just added. The
                // code does not show whether Add changes that index from -1.
                targetCollection.InsertObject(slotInformation.Slot.Index, objectToPaste);
                return;
            }

            // When the target is not a slot, or the object is not a configuration node, the call
            // falls back to the paste overload without a target.
            Paste(objectToPaste);
        }

        /// <summary>
        /// Pastes the settings of the specified source at a given target position.
        /// </summary>
        /// <param name="sourceObj">The source object.</param>
        /// <param name="pasteTargetInformation">Information about the target to paste to.</param>
        public void PasteSettings(object sourceObj, PasteTargetInformation<ICopyableObject> pasteTargetInformation)
        {
            PasteSettings(sourceObj);
        }

        #endregion public methods

        #region protected methods

        /// <summary>
        /// Determines whether the object is in the specified view.
        /// </summary>
        protected override bool IsInView(ConfigurationView view)
        {
            return Equals(view, ConfigurationView.Hardware);
        }

        /// <summary>
        /// Adds the list of devices in which the node is involved.
        /// </summary>
        protected override void GetDevices(List<DeviceType> devices)
        {
            if (!devices.Contains(DeviceType.Server))
            {
                devices.Add(DeviceType.Server);
            }
        }

        /// <summary>
        /// Returns true if the instance is involved in one of the specified devices.
        /// </summary>
        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // The params array is copied into a list only to call Contains; passing no devices
            // returns false.
            return new List<DeviceType>(devices).Contains(DeviceType.Server);
        }

        /// <summary>
        /// Implementation fo the method allowing the object to add its children to the collection passed as input parameter.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            children.AddRange(ProcessingBlocks);
        }

        /// <summary>
        /// Implementation fo the method allowing the object to add its parents to the collection passed as input parameter.
        /// </summary>
        protected override void GetParents(List<IConfigurationNode> parents)
        {
            // Configuration is added even when it is null, so callers may receive a null parent in
            // the list.
            parents.Add(Configuration);
        }

        /// <summary>
        /// Returns the parent of the node depending on the specified view.
        /// </summary>
        public override IConfigurationNode GetParent(ConfigurationView view)
        {
            // A server has a parent only in the hardware view; in every other view it returns
            // null.
            if (!Equals(view, ConfigurationView.Hardware))
            {
                return null;
            }

            return Configuration;
        }

        /// <summary>
        /// Performs the copy of the data from the source to the current instance.
        /// The derived classes should implement this method to cope with the specific properties to copy.
        /// </summary>
        /// <param name="sourceNode">The source from the which copy has to be performed.</param>
        /// <param name="cloneManager">The clone manager.</param>
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            // The base properties are copied before the blocks are cloned, so the base state is
            // already in place when the clones are added.
            base.CopyFrom(sourceNode, cloneManager);

            if (sourceNode is Server server)
            {
                // Only active blocks are cloned, and they are appended to the existing collection.
                // Blocks already present on this server stay, and the clones do not keep their
                // original slot positions.
                foreach (ServerProcessingBlock processingBlock in server.ProcessingBlocks.ActiveElements)
                {
                    // The clone manager supplies the copy, so every reference to the same block
                    // during one clone operation can resolve to one instance.
                    ProcessingBlocks.Add(cloneManager.GetClone(processingBlock));
                }
            }
        }

        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
            if (propertyName == nameof(ProcessingBlocks)
                && newValue is SlotCollection<ServerProcessingBlock> collection)
            {
                // A collection set here, for example by the persistence setter on load, gets the
                // shared descriptor, so a stored collection does not keep a descriptor of its own.
                collection.Descriptor = _processingBlocksDescriptor;
            }
        }

        #endregion protected methods

        #region private methods

        private void Initialize()
        {
            ProcessingBlocks = new SlotCollection<ServerProcessingBlock>(_processingBlocksDescriptor);
            // Health events are added at construction, so even an empty server exposes disk space,
            // time and queue events.
            this.AddEventEntities();
        }

        private void AddEventEntities()
        {
            AddEventEntity(new LantariaSystemGeneratedEventEntity(EventDefinitionsProvider.LowDiskSpaceWarningDown, this));
            AddEventEntity(new LantariaSystemGeneratedEventEntity(EventDefinitionsProvider.LowDiskSpaceWarningUp, this));
            AddEventEntity(new LantariaSystemGeneratedEventEntity(EventDefinitionsProvider.LowDiskSpaceStopLoggingDown, this));
            AddEventEntity(new LantariaSystemGeneratedEventEntity(EventDefinitionsProvider.LowDiskSpaceStopLoggingUp, this));
            
            AddEventEntity(new LantariaSystemGeneratedEventEntity(EventDefinitionsProvider.NtpServerConnectionLost, this));
            AddEventEntity(new LantariaSystemGeneratedEventEntity(EventDefinitionsProvider.NtpServerConnectionRecovered, this));
            AddEventEntity(new LantariaSystemGeneratedEventEntity(EventDefinitionsProvider.ReferenceTimeSettingsChanged, this));
            AddEventEntity(new LantariaSystemGeneratedEventEntity(EventDefinitionsProvider.ReferenceTimeChanged, this));
            AddEventEntity(new LantariaSystemGeneratedEventEntity(EventDefinitionsProvider.ReferenceTimeCorrectionFinished, this));
            AddEventEntity(new LantariaSystemGeneratedEventEntity(EventDefinitionsProvider.ServerTimeChangedBackwards, this));

            AddEventEntity(new LantariaSystemGeneratedEventEntity(EventDefinitionsProvider.MachineAlarmStateQueueFreeThresholdReached, this));
            AddEventEntity(new LantariaSystemGeneratedEventEntity(EventDefinitionsProvider.MachineAlarmStategQueueCapacityReached, this));
            AddEventEntity(new LantariaSystemGeneratedEventEntity(EventDefinitionsProvider.DataManagerQueueCapacityReached, this));
            AddEventEntity(new LantariaSystemGeneratedEventEntity(EventDefinitionsProvider.DataManagerQueueFreeThresholdReached, this));
            AddEventEntity(new LantariaSystemGeneratedEventEntity(EventDefinitionsProvider.DataLoggingManagerQueueCapacityReached, this));
            AddEventEntity(new LantariaSystemGeneratedEventEntity(EventDefinitionsProvider.DataLoggingManagerQueueFreeThresholdReached, this));
        }
        #endregion private methods
    }
}
