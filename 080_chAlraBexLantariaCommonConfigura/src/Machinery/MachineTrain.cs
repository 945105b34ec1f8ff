/*
 * MachineTrain is a configuration node for the machinery view. It groups machines, machine
 * components, a states group and a states container, a speed reference, data diagnostic event
 * entities and state entities. A static persistence definition, built once, maps each of these
 * values to its getter and setter and to a factory that uses the private Guid constructor. The
 * public constructor adds a default states group, a default states container and one alarm state
 * entity; the Guid constructor only sets up empty collections and default enum values. Removing a
 * component from the train also detaches it from its parent machine, through a collection-changed
 * handler that Initialize attaches.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.StateEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.States;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Configuration.Utils.EntityFilter;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.ObjectDefinition.Commands;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Machinery
{
    [UniqueValidationClass("MachineryContainerParent", "Name", false, false, "86396af3-ca24-4c8b-a30d-1fdb902fef12", Level = ValidationResultLevel.ActivationError)]
    [LocalizedDisplayName(typeof(Localization.Clients.Configurators.Machinery), "MachineTrain")]
    public class MachineTrain : MachineryContainer, IMachineStatesContainerOwner, IStateGroupOwner, IMachineryWithSpeedReference, IDataDiagnosticEventEntityOwner, IAlarmStateEntityOwner
    {
        #region Public fields

        /// <summary>
        /// Assigned once in the static constructor and returned by ElementDefinition. It is chained
        /// to MachineryContainer.PersistanceDefinition, so the base class's persisted values are
        /// handled alongside the ones listed here.
        /// </summary>
        public static readonly PersistedElementDefinition<MachineTrain> PersistanceDefinition;

        #endregion

        #region overrides of ConfigurationNode

        protected override ConfigurationNodeType NodeType
        {
            get { return ConfigurationNodeTypeProvider.MachineTrain; }
        }

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        #endregion overrides of ConfigurationNode

        #region Public properties

        /// <summary>
        /// Gets or sets the <see cref="Machine"/>s.
        /// </summary>
        /// <value>
        /// The <see cref="Machine"/>s.
        /// </value>
        public LantariaObservableCollection<Machine> Machines
        {
            // Values are stored by string key through GetValue and SetValue. Each key equals the
            // nameof name used in the static constructor's property definitions, so renaming a
            // property means keeping both in step.
            get { return GetValue<LantariaObservableCollection<Machine>>("Machines"); }
            set { SetValue(value, "Machines"); }
        }

        /// <summary>
        /// Gets or sets the <see cref="MachineComponent"/>s.
        /// </summary>
        /// <value>
        /// The <see cref="MachineComponent"/>s.
        /// </value>
        [LocalizedDisplayName(typeof(Localization.Packages.Common.Base), "MachineComponents")]
        public LantariaObservableCollection<MachineComponent> MachineComponents
        {
            get { return GetValue<LantariaObservableCollection<MachineComponent>>("MachineComponents"); }
            set { SetValue(value, "MachineComponents"); }
        }

        public MachineStatesGroup MachineStatesGroup
        {
            get { return GetValue<MachineStatesGroup>("MachineStatesGroup"); }
            set { SetValue(value, "MachineStatesGroup"); }
        }

        [LocalizedDisplayName(typeof(Localization.Clients.Configurators.Machinery), "DirectionOfRotation")]
        public RotationDirection CustomRotationDirection
        {
            get { return GetValue<RotationDirection>("CustomRotationDirection"); }
            set { SetValue(value, "CustomRotationDirection"); }
        }

        [LocalizedDisplayName(typeof(Localization.Clients.Configurators.Machinery), "ViewDirection")]
        public ViewDirection ViewDirection
        {
            get { return GetValue<ViewDirection>("ViewDirection"); }
            set { SetValue(value, "ViewDirection"); }
        }

        [LocalizedDisplayName(typeof(Localization.Clients.Configurators.Machinery), "Layout")]
        public ShaftOrientation ShaftOrientation
        {
            get { return GetValue<ShaftOrientation>("ShaftOrientation"); }
            set { SetValue(value, "ShaftOrientation"); }
        }

        [LocalizedDisplayName(typeof(Localization.Clients.Configurators.Machinery), "ReferenceDirection")]
        public string ReferenceDirection
        {
            get { return GetValue<string>("ReferenceDirection"); }
            set { SetValue(value, "ReferenceDirection"); }
        }

        /// <summary>
        /// Gets or sets the machine states container.
        /// </summary>
        /// <value>
        /// The machine states container.
        /// </value>
        public MachineStatesContainer MachineStatesContainer
        {
            get { return GetValue<MachineStatesContainer>("MachineStatesContainer"); }
            set { SetValue(value, "MachineStatesContainer"); }
        }

        [LocalizedDisplayName(typeof(Localization.Clients.Configurators.Machinery), "ReferenceSpeed")]
        public IScalarDataEntity SpeedReference
        {
            get { return GetValue<IScalarDataEntity>("SpeedReference"); }
            set { SetValue(value, "SpeedReference"); }
        }

        public LantariaObservableCollection<DataDiagnosticEventEntity> DataDiagnosticEventEntities
        {
            get { return GetValue<LantariaObservableCollection<DataDiagnosticEventEntity>>("DataDiagnosticEventEntities"); }
            set { SetValue(value, "DataDiagnosticEventEntities"); }
        }

        /// <summary>
        /// The base event entities and DataDiagnosticEventEntities are merged with Union, which
        /// also drops duplicates by equality. An entity that appears in both lists is therefore
        /// returned once.
        /// </summary>
        public override IEnumerable<ILantariaEventEntity> EventEntities
        {
            get { return base.EventEntities.Union(DataDiagnosticEventEntities); }
        }

        public LantariaObservableCollection<ILantariaStateEntity> StateEntities
        {
            get { return GetValue<LantariaObservableCollection<ILantariaStateEntity>>("StateEntities"); }
            set { SetValue(value, "StateEntities"); }
        }

        #endregion

        #region Constructors

        static MachineTrain()
        {
            // Every definition pairs a persisted name with a getter and either a setter or an add
            // and remove pair, followed by a flag. SpeedReference is the only entry that passes
            // false for that flag.
            var propertyDefinitions = new IPropertyDefinition<MachineTrain>[]
            {
                new CollectionDefinition<MachineTrain, Machine>(nameof(Machines),
                    n => n.Machines,
                    (n, v) => n.Machines.Add(v),
                    (n, v) => n.Machines.Remove(v),
                    true),
                new CollectionDefinition<MachineTrain, MachineComponent>(nameof(MachineComponents),
                    n => n.MachineComponents,
                    (n, v) => n.MachineComponents.Add(v),
                    (n, v) => n.MachineComponents.Remove(v),
                    true),
                new ObjectDefinition<MachineTrain, MachineStatesGroup>(nameof(MachineStatesGroup),
                    n => n.MachineStatesGroup,
                    (n, v) => n.MachineStatesGroup = v,
                    true),
                new ObjectDefinition<MachineTrain, RotationDirection>(nameof(CustomRotationDirection),
                    n => n.CustomRotationDirection,
                    (n, v) => n.CustomRotationDirection = v,
                    true),
                new ObjectDefinition<MachineTrain, ViewDirection>(nameof(ViewDirection),
                    n => n.ViewDirection,
                    (n, v) => n.ViewDirection = v,
                    true),
                new ObjectDefinition<MachineTrain, ShaftOrientation>(nameof(ShaftOrientation),
                    n => n.ShaftOrientation,
                    (n, v) => n.ShaftOrientation = v,
                    true),
                new ObjectDefinition<MachineTrain, string>(nameof(ReferenceDirection),
                    n => n.ReferenceDirection,
                    (n, v) => n.ReferenceDirection = v,
                    true),
                new ObjectDefinition<MachineTrain, MachineStatesContainer>(nameof(MachineStatesContainer),
                    n => n.MachineStatesContainer,
                    (n, v) => n.MachineStatesContainer = v,
                    true),
                new ObjectDefinition<MachineTrain, IScalarDataEntity>(nameof(SpeedReference),
                    m => m.SpeedReference,
                    (m, speedReference) => m.SpeedReference = speedReference,
                    false),
                new CollectionDefinition<MachineTrain, DataDiagnosticEventEntity>(nameof(DataDiagnosticEventEntities),
                    n => n.DataDiagnosticEventEntities,
                    (n, v) => n.DataDiagnosticEventEntities.Add(v),
                    (n, v) => n.DataDiagnosticEventEntities.Remove(v),
                    true),
                new CollectionDefinition<MachineTrain, ILantariaStateEntity>(nameof(StateEntities),
                    n => n.StateEntities,
                    (n, v) => n.StateEntities.Add(v),
                    (n, v) => n.StateEntities.Remove(v),
                    true)
            };

            // The factory calls the private Guid constructor. Instances created this way start
            // with empty collections and no states group, states container or alarm state entity;
            // the property definitions above can then fill them.
            PersistanceDefinition = new PersistedElementDefinition<MachineTrain>(nameof(MachineTrain),
                propertyDefinitions,
                id => new MachineTrain(id),
                MachineryContainer.PersistanceDefinition,
                null);
        }

        /// <summary>
        /// Initialize has to run before CreateStateEntities, because StateEntities is only created
        /// inside Initialize. Adding to it earlier would hit a null collection.
        /// </summary>
        public MachineTrain()
        {
            MachineStatesGroup = new MachineStatesGroup();
            MachineStatesContainer = new MachineStatesContainer();
            Initialize();
            CreateStateEntities();
        }



        /// <summary>
        /// This constructor skips the default states group, the states container and the alarm
        /// state entity that the public constructor creates.
        /// </summary>
        private MachineTrain(Guid id) : base(id)
        {
            Initialize();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Gets the states groups.
        /// </summary>
        /// <returns></returns>
        public StatesGroup GetStatesGroup()
        {
            // The container is the fallback whenever the group is missing or empty. For example, a
            // group holding zero MachineStates returns MachineStatesContainer, while a group
            // holding two states returns the group itself.
            if (MachineStatesGroup == null || !MachineStatesGroup.MachineStates.Any())
            {
                return MachineStatesContainer;
            }

            return MachineStatesGroup;
        }

        /// <inheritdoc />
        public IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Items.ILantariaEntity> GetAlarmSourceEntities()
        {
            // Associated points are fetched with the Local and Down filters and narrowed to alarm
            // state owners. From each owner, the state entity whose id matches the alarm state
            // definition is selected. ToList evaluates the query right away rather than when it is
            // enumerated later.
            return GetAssociatedPoints(FacilityPointFilter.Local | FacilityPointFilter.Down).Values
                .OfType<IAlarmStateEntityOwner>()
                .Select(p => p.GetStateEntity(StatesDefinitionProvider.AlarmState.Definition.Id))
                .ToList();
        }

        /// <inheritdoc />
        public IEnumerable<IAlarm> GetSourceAlarms()
        {
            // Uses the same point selection as GetAlarmSourceEntities but flattens the alarms of
            // every owner into one list, which is evaluated immediately.
            return GetAssociatedPoints(FacilityPointFilter.Local | FacilityPointFilter.Down).Values
                .OfType<IAlarmStateEntityOwner>()
                .SelectMany(p => p.GetSourceAlarms())
                .ToList();
        }

        /// <summary>
        /// Returns the configured value directly; nothing is derived from the machines or
        /// components.
        /// </summary>
        public override RotationDirection GetMachineryRotationDirection()
        {
            return CustomRotationDirection;
        }

        /// <summary>
        /// A node is removed only when it is actually present in Machines or MachineComponents.
        /// This train is added to modifiedObjects at most once, and base.RemoveReference always
        /// runs afterwards. Removing a component also fires OnMachineComponentsCollectionChanged,
        /// which removes it from its parent machine as well.
        /// </summary>
        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            var removed = false;

            if (objToRemove is Machine machine)
            {
                if (Machines.Contains(machine))
                {
                    Machines.Remove(machine);
                    removed = true;
                }
            }

            if (objToRemove is MachineComponent machineComponent)
            {
                if (MachineComponents.Contains(machineComponent))
                {
                    MachineComponents.Remove(machineComponent);
                    removed = true;
                }
            }

            if (removed && !modifiedObjects.Contains(this))
            {
                modifiedObjects.Add(this);
            }

            base.RemoveReference(objToRemove, modifiedObjects);
        }

        public override ValidationRuleSet GetValidationRules()
        {
            // There are three rules, and the base class rules are appended after them. The first
            // applies only when a speed reference is set: it reports Information if the closest
            // MachineTrain above that reference, in the machinery view, is not this train. The
            // second reports a Warning when SpeedReference is null although some descendant scalar
            // entity is recognised as a speed entity. The third checks this train's name against
            // the names of all MachineTrain siblings under the same parent. For example, two
            // siblings both named Pump would be flagged.
            return new ValidationRuleSet(GetType(), new IValidationRule[]
                {
                    new GenericRule<MachineTrain, IScalarDataEntity>(ValidationResultLevel.Information,
                        _ => Base.SpeedReferenceIsNotPartOfTheMachineTrain,
                        machineTrain => machineTrain.SpeedReference,
                        (machineTrain, speedReference) =>
                            machineTrain.Equals(speedReference.FindClosestParentOfType<MachineTrain>(ConfigurationView.Machinery)),
                        machineTrain => machineTrain.SpeedReference != null
                    ),
                    new GenericRule<MachineTrain, IScalarDataEntity>(ValidationResultLevel.Warning,
                        _ => Base.MachineTrainNoSpeedReferenceButSpeedReferencePresent,
                        machineTrain => machineTrain.SpeedReference,
                        (machineTrain, speedReference) => machineTrain.SpeedReference != null,
                        machineTrain => machineTrain.FindAllChildrenOfType<IScalarDataEntity>().Any(d => EntityFilterManager.Instance.IsSpeedEntity(d))
                    ),
                    new EnumerableComparisonValidationRule<MachineTrain>(ValidationResultLevel.Information,
                        machineTrain => new string[]
                            {
                                machineTrain.Name
                            },
                        machineTrain => machineTrain.MachineryContainerParent.MachineryContainerChildren.OfType<MachineTrain>().Select(m => m.Name),
                        EnumerableComparisonType.IsUnique,
                        machineTrain => string.Format(Localization.Packages.Common.Machinery.MachineTrainNameMustBeUnique, machineTrain.Name)
                    )
                },
                base.GetValidationRules());
        }

        #endregion
        #region overrides of MachineryContainer

        /// <summary>
        /// Children are added in a fixed order: base children, then machines, then state entities,
        /// then only those components whose Machine is null, and finally the group and the
        /// container when they are present. Components that have a Machine set are left out of this
        /// list.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            base.GetChildren(children);
            children.AddRange(Machines);
            children.AddRange(StateEntities);

            foreach (var component in MachineComponents)
            {
                if (component.Machine == null)
                {
                    children.Add(component);
                }
            }

            if (MachineStatesGroup != null)
            {
                children.Add(MachineStatesGroup);
            }
            if (MachineStatesContainer != null)
            {
                children.Add(MachineStatesContainer);
            }
        }

        /// <summary>
        /// Any view other than machinery yields no children at all. For the machinery view, the
        /// full child list is built first and then pruned with MachineryHelper, which removes
        /// components that have no measurement.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children, ConfigurationView view)
        {
            // Get only children for machinery view (not for device view)
            if (Equals(view, ConfigurationView.Machinery))
            {
                GetChildren(children);
                MachineryHelper.RemoveMachineComponentsWithoutMeasurement(children);
            }
        }

        /// <summary>
        /// The train belongs only to the machinery view, which matches the view check in the
        /// GetChildren overload above.
        /// </summary>
        protected override bool IsInView(ConfigurationView view)
        {
            return Equals(view, ConfigurationView.Machinery);
        }

        #endregion

        #region overrides of ConfigurationNode

        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            if (sourceNode is MachineTrain sourceMachineTrain)
            {
                // The group is taken from the clone manager, and then its states are added one by
                // one. This assumes the cloned group starts with no states; a null source group
                // stays null.
                MachineStatesGroup = sourceMachineTrain.MachineStatesGroup == null ? null : cloneManager.GetClone(sourceMachineTrain.MachineStatesGroup);
                if (sourceMachineTrain.MachineStatesGroup != null)
                {
                    foreach (var state in sourceMachineTrain.MachineStatesGroup.MachineStates)
                    {
                        MachineStatesGroup.MachineStates.Add(cloneManager.GetClone(state));
                    }
                }
                // Unlike the group, the machines and the components, the container is cloned
                // directly with Clone and null arguments rather than taken from the clone manager.
                // A null source container leaves this one null.
                MachineStatesContainer = sourceMachineTrain.MachineStatesContainer?.Clone<MachineStatesContainer>(null, null);
                // Machines and components are added as clones from the clone manager. Adding
                // components does not trigger any detaching, because the collection-changed
                // handler only looks at removed items.
                foreach (var machine in sourceMachineTrain.Machines)
                {
                    Machines.Add(cloneManager.GetClone(machine));
                }
                foreach (var component in sourceMachineTrain.MachineComponents)
                {
                    MachineComponents.Add(cloneManager.GetClone(component));
                }
                // The enum values and the reference direction are plain values and are copied as
                // they are, overwriting the defaults set by Initialize.
                ShaftOrientation = sourceMachineTrain.ShaftOrientation;
                CustomRotationDirection = sourceMachineTrain.CustomRotationDirection;
                ViewDirection = sourceMachineTrain.ViewDirection;
                ReferenceDirection = sourceMachineTrain.ReferenceDirection;
            }
        }

        #endregion overrides of ConfigurationNode


        /// <summary>
        /// Each call replaces every collection with a new empty one. The handler is attached only
        /// to the MachineComponents collection created here, so a collection assigned later through
        /// the setter will not detach its removed components from their machines. The defaults are
        /// a horizontal shaft, the driver-to-driven view and clockwise rotation.
        /// </summary>
        private void Initialize()
        {
            DataDiagnosticEventEntities = new LantariaObservableCollection<DataDiagnosticEventEntity>();
            MachineComponents = new LantariaObservableCollection<MachineComponent>();
            MachineComponents.CollectionChanged += OnMachineComponentsCollectionChanged;
            Machines = new LantariaObservableCollection<Machine>();
            StateEntities = new LantariaObservableCollection<ILantariaStateEntity>();

            ShaftOrientation = ShaftOrientation.Horizontal;
            ViewDirection = ViewDirection.DriverToDriven;
            CustomRotationDirection = RotationDirection.Clockwise;
        }

        /// <summary>
        /// Called only from the public constructor, so only newly created trains receive this
        /// single alarm state entity.
        /// </summary>
        private void CreateStateEntities()
        {
            StateEntities.Add(new LantariaAlarmStateEntity());
        }

        /// <summary>
        /// Only items reported in OldItems are handled, which covers removals and replacements;
        /// additions have no effect here. A component whose Machine is null is skipped, since it
        /// has no parent list to clean up.
        /// </summary>
        private void OnMachineComponentsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (var machineComponent in e.OldItems.OfType<MachineComponent>())
                {
                    var parentMachine = machineComponent.Machine;
                    if (parentMachine == null)
                    {
                        continue;
                    }

                    // Remove parent reference to prevent the machine to reference a machine component no longer in the machine train.
                    parentMachine.MachineComponents.Remove(machineComponent);
                }
            }
        }
    }
}
