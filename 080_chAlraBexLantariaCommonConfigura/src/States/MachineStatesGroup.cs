/*
 * Models the machinery states group of a machine train as two item collections: one of machine
 * states and one of transient machine state groups. Initialize creates both collections from every
 * constructor, so the persistence loader, which builds instances through the Guid constructor, can
 * fill them through the Add and Remove lambdas of its definition. Cloning copies each element
 * through the clone manager. RemoveReference removes a deleted state or group and records this
 * node as modified before the base class runs. Parent and child lookups expose the owning
 * MachineTrain and both collections.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.States
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
    using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
    using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
    using ch.AlraBex.Lantaria.Persistance.Definitions;

    /// <summary>
    /// The machine state group.
    /// </summary>
    public class MachineStatesGroup : StatesGroup
    {
        /// <summary>
        /// The persistance definition.
        /// </summary>
        public new static readonly PersistedElementDefinition<MachineStatesGroup> PersistanceDefinition =
            new PersistedElementDefinition<MachineStatesGroup>(
                nameof(MachineStatesGroup),
                new IPropertyDefinition<MachineStatesGroup>[]
                {
                    new CollectionDefinition<MachineStatesGroup, IMachineState>($"{nameof(MachineStates)}", n => n.MachineStates, (n, v) => n.MachineStates.Add(v), (n, v) => n.MachineStates.Remove(v)),
                    new CollectionDefinition<MachineStatesGroup, TransientMachineStatesGroup>($"{nameof(TransientMachineStatesGroup)}", n => n.TransientMachineStatesGroups, (n, v) => n.TransientMachineStatesGroups.Add(v), (n, v) => n.TransientMachineStatesGroups.Remove(v))
                },
                id => new MachineStatesGroup(id),
                StatesGroup.PersistanceDefinition,
                new[] { "3.0" });

        /// <inheritdoc />
        protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.MachineStatesGroup;

        /// <inheritdoc />
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Gets the <see cref="MachineTrain"/> that owns this object.
        /// </summary>
        [DependsOnProperty(nameof(Parent))]
        public MachineTrain MachineTrain
        {
            // Returns null whenever the parent is not a MachineTrain.
            get => Parent as MachineTrain;
        }

        public MachineUnit MachineUnit
        {
            // This value sits in the base property storage, but it is absent from the persistence
            // definition's property list, and CopyFrom does not copy it.
            get => GetValue<MachineUnit>();
            set => SetValue(value);
        }

        /// <inheritdoc />
        public override string Name
        {
            // The name is fixed by the system resource, and assignments are discarded.
            get => GetSystemNodeResourceString(SystemDefinedConfigurationNodeProvider.MachineStatesGroup, nameof(Name));
            set
            {
            }
        }

        /// <summary>
        /// Gets or sets the transient machine states groups.
        /// </summary>
        public ItemCollection<TransientMachineStatesGroup> TransientMachineStatesGroups
        {
            get => GetValue<ItemCollection<TransientMachineStatesGroup>>();
            set => SetValue(value);
        }

        /// <summary>
        /// Gets or sets the machinery states.
        /// </summary>
        public ItemCollection<IMachineState> MachineStates
        {
            get => GetValue<ItemCollection<IMachineState>>();
            set => SetValue(value);
        }

        /// <summary>
        /// Gets all known transient machine states.
        /// </summary>
        public IEnumerable<TransientMachineState> TransientMachineStates => TransientMachineStatesGroups.SelectMany(t => t.GetAllTransientMachineStates());

        /// <summary>
        /// Initializes a new instance of the <see cref="MachineStatesGroup"/> class.
        /// </summary>
        public MachineStatesGroup()
        {
            // Initializing here keeps both collections non-null from construction onward, which
            // the persistence Add lambdas and the loops in CopyFrom and GetChildren rely on.
            Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MachineStatesGroup"/> class.
        /// </summary>
        /// <param name="id">
        /// The id.
        /// </param>
        private MachineStatesGroup(Guid id)
            : base(id)
        {
            // Instances created by the persistence definition's factory pass through this
            // constructor, so they also start with empty collections.
            Initialize();
        }

        /// <summary>
        /// The id provider supplies a fresh id, and the call chains through the Guid constructor,
        /// so Initialize runs here as well.
        /// </summary>
        public MachineStatesGroup(IIdProvider idProvider)
            : this(idProvider.GetNewId())
        {
        }

        /// <inheritdoc />
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            // The base state is copied first. Clones are then appended to the collections created
            // by Initialize, so any elements already in the target remain.
            base.CopyFrom(sourceNode, cloneManager);
            // A source of any other node type has only its base state copied.
            if (sourceNode is MachineStatesGroup sourceMsg)
            {
                foreach (var machineState in sourceMsg.MachineStates)
                {
                    this.MachineStates.Add(cloneManager.GetClone(machineState));
                }

                foreach (var transientMachineState in sourceMsg.TransientMachineStatesGroups)
                {
                    this.TransientMachineStatesGroups.Add(cloneManager.GetClone(transientMachineState));
                }
            }
        }

        /// <inheritdoc />
        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            var hasRemovedReference = false;
            if (objToRemove is IMachineState machineState)
            {
                // Membership is tested by the element's Id, while removal passes the object
                // itself.
                if (this.MachineStates.Contains(machineState.Id))
                {
                    this.MachineStates.Remove(machineState);
                    hasRemovedReference = true;
                }
            }
            else if (objToRemove is TransientMachineStatesGroup transientMachineStatesGroup)
            {
                if (this.TransientMachineStatesGroups.Contains(transientMachineStatesGroup.Id))
                {
                    this.TransientMachineStatesGroups.Remove(transientMachineStatesGroup);
                    hasRemovedReference = true;
                }
            }

            // This node is added to modifiedObjects at most once, even when several calls remove
            // references.
            if (hasRemovedReference && !modifiedObjects.Contains(this))
            {
                modifiedObjects.Add(this);
            }

            // The base removal always runs, whether or not this class removed anything.
            base.RemoveReference(objToRemove, modifiedObjects);
        }

        /// <inheritdoc />
        protected override bool IsInView(ConfigurationView view)
        {
            return view.Equals(ConfigurationView.Machinery);
        }

        /// <inheritdoc />
        protected override void GetParents(List<IConfigurationNode> parents)
        {
            // Only a MachineTrain parent is reported; any other parent contributes nothing.
            if (this.MachineTrain != null)
            {
                parents.Add(this.MachineTrain);
            }
        }

        /// <inheritdoc />
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            // Children are listed with the transient groups first and the machine states after
            // them.
            foreach (var transientMachineState in TransientMachineStatesGroups)
            {
                children.Add(transientMachineState);
            }

            foreach (var machineState in MachineStates)
            {
                children.Add(machineState);
            }
        }

        /// <summary>
        /// Initializes this class.
        /// </summary>
        private void Initialize()
        {
            // Both collections are assigned through the property setters, so they go into the same
            // base storage as values assigned from outside.
            MachineStates = new ItemCollection<IMachineState>();
            TransientMachineStatesGroups = new ItemCollection<TransientMachineStatesGroup>();
        }
    }
}
