/*
 * A Machine is a configuration node inside a machine train that holds shaft data, a speed
 * reference, components, state entities and diagnostic events. The static persistence definition
 * maps each stored property to getter and setter lambdas. It builds instances through the private
 * Guid constructor, which runs Initialize but creates no states container and no alarm state
 * entity. Components added to MachineComponents go through a collection-changed handler that links
 * each one back to this machine and to the parent train. Validation combines a rule set with
 * per-node checks, and the GetChildren overloads feed the configuration tree for each view.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Serialization;
using ch.AlraBex.Lantaria.Colors;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.States;
using ch.AlraBex.Lantaria.Common.Configuration.StateEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Utils.EntityFilter;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Properties;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Model;
using MachineryDisplayNames = ch.AlraBex.Lantaria.Localization.Clients.Configurators.Machinery;

namespace ch.AlraBex.Lantaria.Common.Configuration.Machinery
{
    /// <summary>
    /// Machine both owns the alarm state entities of its associated points and acts as a state
    /// group owner by exposing MachineStatesContainer.
    /// </summary>
    public class Machine : MachineryConfigurationNode, IMachineStatesContainerOwner, ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml.IConfigurationSerializationReferenceable, ISupportAutoNaming, IStateGroupOwner, IMachineryWithSpeedReference, IDataDiagnosticEventEntityOwner, IAlarmStateEntityOwner
    {
        /// <summary>
        /// Upper bounds for the NominalSpeed and ReferenceDirection strings. ValidateNode reports a
        /// saving error for any longer value.
        /// </summary>
        private const int NOMINAL_SPEED_MAX_LENGTH = 100;
        private const int REFERENCE_DIRECTION_MAX_LENGTH = 100;

        /// <summary>
        /// Each entry names its property with nameof, so renaming a property also renames its
        /// stored key. Collection entries add and remove through the live collections, so loaded
        /// MachineComponents pass through OnMachineComponentsCollectionChanged. The factory uses
        /// the private constructor, and baseDefinition chains in the properties defined by
        /// MachineryConfigurationNode.
        /// </summary>
        public static readonly PersistedElementDefinition<Machine> PersistanceDefinition = new PersistedElementDefinition<Machine>(
               "Machine", // Must remain the name of the class, for compatibility
               new ObjectDefinition<Machine, ShaftRotationDirectionMode>(nameof(RotationDirectionMode),
                   n => n.RotationDirectionMode, 
                   (n, v) => n.RotationDirectionMode = v, 
                   true),
               new ObjectDefinition<Machine, IScalarDataEntity>(nameof(ReversibleRotationDirectionExternalInput),
                  n => n.ReversibleRotationDirectionExternalInput,
                  (n, v) => n.ReversibleRotationDirectionExternalInput = v,
                  false),
               new ObjectDefinition<Machine, ShaftReversibleUnitBase>(nameof(ReversibleRotationDirectionBase),
                  n => n.ReversibleRotationDirectionBase, 
                  (n, v) => n.ReversibleRotationDirectionBase = v, 
                  true),
               new ObjectDefinition<Machine, RotationDirection>(nameof(ReversibleRotationDirection),
                  n => n.ReversibleRotationDirection, 
                  (n, v) => n.ReversibleRotationDirection = v, 
                  true),
               new ObjectDefinition<Machine, PhysicalValue>(nameof(Length),
                   n => n.Length, 
                   (n, v) => n.Length = v, 
                   true),
               new CollectionDefinition<Machine, MachineComponent>(nameof(MachineComponents),
                   n => n.MachineComponents, 
                   (n, v) => n.MachineComponents.Add(v), 
                   (n, v) => n.MachineComponents.Remove(v), 
                   false),
               new ObjectDefinition<Machine, RotationDirection>(nameof(CustomRotationDirection),
                   n => n.CustomRotationDirection, 
                   (n, v) => n.CustomRotationDirection = v, 
                   true),
               new ObjectDefinition<Machine, ViewDirection>(nameof(ViewDirection),
                   n => n.ViewDirection, 
                   (n, v) => n.ViewDirection = v, 
                   true),
               new ObjectDefinition<Machine, string>(nameof(NominalSpeed),
                   n => n.NominalSpeed, 
                   (n, v) => n.NominalSpeed = v, 
                   true),
               new ObjectDefinition<Machine, ShaftOrientation>(nameof(Orientation),
                   n => n.Orientation, 
                   (n, v) => n.Orientation = v, 
                   true),
               new ObjectDefinition<Machine, string>(nameof(ReferenceDirection),
                   n => n.ReferenceDirection, 
                   (n, v) => n.ReferenceDirection = v, 
                   true),
               new ObjectDefinition<Machine, Color>(nameof(Color),
                   m => m.Color,
                   (m, v) => m.Color = v, 
                   true),
               new ObjectDefinition<Machine, MachineStatesContainer>(nameof(MachineStatesContainer),
                   n => n.MachineStatesContainer, 
                   (n, v) => n.MachineStatesContainer = v, 
                   true),
               new ObjectDefinition<Machine, IScalarDataEntity>(nameof(SpeedReference),
                   m => m.SpeedReference,
                   (m, speedReference) => m.SpeedReference = speedReference,
                   false),
               new CollectionDefinition<Machine, DataDiagnosticEventEntity>(nameof(DataDiagnosticEventEntities),
                   n => n.DataDiagnosticEventEntities,  
                   (n, v) => n.DataDiagnosticEventEntities.Add(v), 
                   (n, v) => n.DataDiagnosticEventEntities.Remove(v), 
                   true),
               new CollectionDefinition<Machine, ILantariaStateEntity>(nameof(StateEntities),
                   n => n.StateEntities, 
                   (n, v) => n.StateEntities.Add(v), 
                   (n, v) => n.StateEntities.Remove(v),
                   true),
               id => new Machine(id),
               baseDefinition: MachineryConfigurationNode.PersistanceDefinition);

        protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.Machine;
        public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Inheritance resolves only one level: it returns the train's CustomRotationDirection as
        /// stored. For example, a machine set to InheritedRotationDirection under a train set to
        /// Clockwise reports Clockwise.
        /// </summary>
        public override RotationDirection RotationDirection
        {
            get
            {
                if (CustomRotationDirection == RotationDirection.InheritedRotationDirection)
                    return this.MachineTrain.CustomRotationDirection;
                return this.CustomRotationDirection;
            }
        }

        #region Properties
        /// <summary>
        /// This is null whenever Parent is not a MachineTrain. The attribute marks the value as
        /// derived from Parent.
        /// </summary>
        [DependsOnProperty("Parent")]
        public MachineTrain MachineTrain => Parent as MachineTrain;
 
        /// <summary>
        /// Plain auto-properties like this one keep their value in a backing field. Properties such
        /// as MachineComponents instead store theirs through GetValue/SetValue under their property
        /// name.
        /// </summary>
        public ShaftRotationDirectionMode RotationDirectionMode { get; set; }

        /// <summary>
        /// ValidateNode requires this input to be set only while RotationDirectionMode is
        /// Reversible.
        /// </summary>
        public IScalarDataEntity ReversibleRotationDirectionExternalInput { get; set; }

        public ShaftReversibleUnitBase ReversibleRotationDirectionBase { get; set; }

        public RotationDirection ReversibleRotationDirection { get; set; }

        /// <summary>
        /// Length must be strictly greater than zero meters, or activation is blocked. Initialize
        /// defaults it to 1 in the default distance unit.
        /// </summary>
        [PhysicalValueComparisonValidation("0.0 [Meter]", LogicalOperation.More, "ec8a429e-3554-40a9-a73f-e5c4efb304d9", ValidationResultLevel.ActivationError)]
        public PhysicalValue Length { get; set; }

        /// <summary>
        /// Only the collection created in Initialize is subscribed to
        /// OnMachineComponentsCollectionChanged.
        /// </summary>
        public LantariaObservableCollection<MachineComponent> MachineComponents
        {
            get { return GetValue<LantariaObservableCollection<MachineComponent>>(nameof(MachineComponents)); }
            set { SetValue(value, nameof(MachineComponents)); }
        }

        /// <summary>
        /// This may hold InheritedRotationDirection, which the RotationDirection getter resolves
        /// against the machine train.
        /// </summary>
        [LocalizedDisplayName(typeof(MachineryDisplayNames), nameof(MachineryDisplayNames.DirectionOfRotation))]
        public RotationDirection CustomRotationDirection
        {
            get { return GetValue<RotationDirection>(nameof(CustomRotationDirection)); }
            set { SetValue(value, nameof(CustomRotationDirection)); }
        }

        [Obsolete("This can be removed when we get rid of the old Configurator. This property has been moved to the machine train.")]
        public ViewDirection ViewDirection { get; set; }

        //this shall be a PhysicalValue, but the type converter has no support for it to parse in the loading of the configuration,
        //and the configuration file format cannot be changed to avoid compatibility problems
        public string NominalSpeed { get; set; }

        [Obsolete("This can be removed when we get rid of the old Configurator. This property has been moved to the machine train.")]
        public ShaftOrientation Orientation { get; set; }

        [Obsolete("This can be removed when we get rid of the old Configurator. This property has been moved to the machine train.")]
        public string ReferenceDirection { get; set; }

        [LocalizedDisplayName(typeof(MachineryDisplayNames), nameof(MachineryDisplayNames.Color))]
        public Color Color
        {
            get { return GetValue<Color>(nameof(Color)); }
            set { SetValue(value, nameof(Color)); }
        }

        /// <summary>
        /// The public constructor creates this container, and the private one leaves it unset.
        /// GetChildren adds it only when it is not null, and GetStatesGroup returns it as is.
        /// </summary>
        public MachineStatesContainer MachineStatesContainer
        {
            get { return GetValue<MachineStatesContainer>(nameof(MachineStatesContainer)); }
            set { SetValue(value, nameof(MachineStatesContainer)); }
        }

        /// <summary>
        /// The first validation rule requires this entity's closest Machine ancestor in the
        /// Machinery view to be this machine.
        /// </summary>
        [LocalizedDisplayName(typeof(MachineryDisplayNames), nameof(MachineryDisplayNames.ReferenceSpeed))]
        public IScalarDataEntity SpeedReference
        {
            get { return GetValue<IScalarDataEntity>(nameof(SpeedReference)); }
            set { SetValue(value, nameof(SpeedReference)); }
        }

        public LantariaObservableCollection<DataDiagnosticEventEntity> DataDiagnosticEventEntities
        {
            get { return GetValue<LantariaObservableCollection<DataDiagnosticEventEntity>>(nameof(DataDiagnosticEventEntities)); }
            set { SetValue(value, nameof(DataDiagnosticEventEntities)); }
        }

        public LantariaObservableCollection<ILantariaStateEntity> StateEntities
        {
            get { return GetValue<LantariaObservableCollection<ILantariaStateEntity>>(nameof(StateEntities)); }
            set { SetValue(value, nameof(StateEntities)); }
        }

        /// <summary>
        /// Union joins the base events with the diagnostic events and drops any entity that appears
        /// in both.
        /// </summary>
        public override IEnumerable<ILantariaEventEntity> EventEntities => base.EventEntities.Union(DataDiagnosticEventEntities);
        #endregion Properties

        #region Constructors
        /// <summary>
        /// StateEntities is created inside Initialize, so CreateStateEntities must run after it.
        /// Calling it first would add to an unset collection.
        /// </summary>
        public Machine()
        {
            MachineStatesContainer = new MachineStatesContainer();
            Initialize();

            CreateStateEntities();
        }

        /// <summary>
        /// Used only by the persistence factory. It sets up defaults and subscriptions but adds no
        /// states container or alarm state entity.
        /// </summary>
        private Machine(Guid id) : base(id)
        {
            Initialize();
        }
        #endregion Constructors

        #region Methods
        public StatesGroup GetStatesGroup() => MachineStatesContainer;

        /// <summary>
        /// Collects points associated locally and below this machine and keeps those that own alarm
        /// state entities. It looks up each one's entity for the alarm state definition id and
        /// drops points that have none. The result is materialised so later enumeration does not
        /// re-run the query.
        /// </summary>
        public IEnumerable<ILantariaEntity> GetAlarmSourceEntities() => GetAssociatedPoints(FacilityPointFilter.Local | FacilityPointFilter.Down)
            .Values
            .OfType<IAlarmStateEntityOwner>()
            .Select(p => p.GetStateEntity(StatesDefinitionProvider.AlarmState.Definition.Id))
            .Where(stateEntity => stateEntity != null)
            .ToArray();

        /// <summary>
        /// Flattens the source alarms of every associated alarm-state owner, local and below, into
        /// one list.
        /// </summary>
        public IEnumerable<IAlarm> GetSourceAlarms() => GetAssociatedPoints(FacilityPointFilter.Local | FacilityPointFilter.Down)
            .Values
            .OfType<IAlarmStateEntityOwner>()
            .SelectMany(p => p.GetSourceAlarms())
            .ToList();

        public override RotationDirection GetMachineryRotationDirection()
        {
            return RotationDirection;
        }

        /// <summary>
        /// Removing the component through the collection fires the change handler, which clears the
        /// component's Machine link. This machine is added to modifiedObjects at most once, and the
        /// base class then removes any other references it holds.
        /// </summary>
        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            bool needUpdate = false;

            if (objToRemove is MachineComponent machineComponent)
            {
                if (this.MachineComponents.Contains(machineComponent))
                {
                    this.MachineComponents.Remove(machineComponent);
                    needUpdate = true;
                }
            }

            if (needUpdate && !modifiedObjects.Contains(this))
                modifiedObjects.Add(this);

            base.RemoveReference(objToRemove, modifiedObjects);
        }

        /// <summary>
        /// First rule: an activation error when SpeedReference does not lie under this machine,
        /// checked only when a SpeedReference is set. Second rule: a warning when some child scalar
        /// entity counts as a speed entity in EntityFilterManager but SpeedReference is null. Third
        /// rule: the name must be unique among the names of the machine train's machines. The base
        /// rule set is attached to these rules.
        /// </summary>
        public override ValidationRuleSet GetValidationRules()
            => new ValidationRuleSet(
                GetType(),
                new IValidationRule[]
                {
                    new GenericRule<Machine, IScalarDataEntity>(
                        ValidationResultLevel.ActivationError,
                        _ => Localization.Packages.Common.Base.SpeedReferenceIsNotPartOfTheMachine,
                        p => p.SpeedReference,
                        (machine, speedReference) => machine.Equals(speedReference.FindClosestParentOfType<Machine>(ConfigurationView.Machinery)),
                        machine => machine.SpeedReference != null),
                    new GenericRule<Machine, IScalarDataEntity>(
                        ValidationResultLevel.Warning,
                        _ => Localization.Packages.Common.Base.MachineNoSpeedReferenceButSpeedReferencePresent,
                        p => p.SpeedReference,
                        (machine, _) => machine.SpeedReference != null,
                        machine => machine.FindAllChildrenOfType<IScalarDataEntity>(false).Any(d => EntityFilterManager.Instance.IsSpeedEntity(d))),
                    new EnumerableComparisonValidationRule<Machine>(
                        ValidationResultLevel.ActivationError,
                        m => new[] { m.Name },
                        m => m.MachineTrain.Machines.Select(p => p.Name),
                        EnumerableComparisonType.IsUnique,
                        machine => string.Format(Localization.Packages.Common.Machinery.MachineNameMustBeUnique, machine.Name))
                },
                base.GetValidationRules());

        /// <summary>
        /// Base checks run first. Then the two strings are limited to 100 characters at
        /// saving-error level. In Reversible mode the external input must also be non-null; for
        /// example, Fixed mode with a null input adds no result.
        /// </summary>
        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);
            this.ValidateProperty<ConfigurationNode, string>(_ => NominalSpeed, ValidationResultLevel.SavingError,
                nameof(NominalSpeed), new StringLengthValidator<ConfigurationNode>(null, NOMINAL_SPEED_MAX_LENGTH), results);
            this.ValidateProperty<ConfigurationNode, string>(_ => ReferenceDirection, ValidationResultLevel.SavingError,
                nameof(ReferenceDirection), new StringLengthValidator<ConfigurationNode>(null, REFERENCE_DIRECTION_MAX_LENGTH), results);
            if (RotationDirectionMode == ShaftRotationDirectionMode.Reversible)
            {
                this.ValidateProperty<Machine, IScalarDataEntity>(mainGroup => mainGroup.ReversibleRotationDirectionExternalInput, ValidationResultLevel.ActivationError,
                    nameof(ReversibleRotationDirectionExternalInput), Singleton<NotNullValidator<Machine, IScalarDataEntity>>.Instance, results);
            }
        }

        /// <summary>
        /// Children are appended in a set order: base children, components, state entities, then
        /// the states container if present.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            base.GetChildren(children);
            children.AddRange(this.MachineComponents);
            children.AddRange(this.StateEntities);
            if (this.MachineStatesContainer != null)
            {
                children.Add(this.MachineStatesContainer);
            }
        }

        /// <summary>
        /// Children are contributed only in the Machinery view; any other view leaves the list
        /// unchanged. This overload does not call the base view-specific overload, which
        /// GetOwnedChildren uses instead.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children, ConfigurationView view)
        {
            if (Equals(view, ConfigurationView.Machinery))
            {
                GetChildren(children);

                // Machinery Configurator can handle that measurement and machine component configuration
                // are in the same level, as measurement configuration cannot be shared among measurements in the same
                // machine train. The Sensor Configurator can't handle this.
                MachineryHelper.RemoveMachineComponentsWithoutMeasurement(children);
            }
        }

        /// <summary>
        /// Owned children are exactly the base class's view-specific children, without components,
        /// state entities or the states container.
        /// </summary>
        protected override void GetOwnedChildren(List<IConfigurationNode> children, ConfigurationView view)
        {
            base.GetChildren(children, view);
        }

        /// <summary>
        /// Copies the base data first. MachineStatesContainer is deep-copied so the copy never
        /// shares it with the source. Components go through the clone manager, and adding them
        /// fires the collection handler, which re-parents each clone to this machine.
        /// SpeedReference, Color, state entities and diagnostic events are not copied here.
        /// </summary>
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            if (sourceNode is Machine machine)
            {
                // The clone is made with a null parent argument. A null source container leaves
                // this one null.
                this.MachineStatesContainer = machine.MachineStatesContainer?.CloneUsingDefinitions<MachineStatesContainer>((IConfigurationNode)null);
                this.Length = machine.Length;
                this.NominalSpeed = machine.NominalSpeed;
                this.Orientation = machine.Orientation;
                this.CustomRotationDirection = machine.CustomRotationDirection;
                this.ViewDirection = machine.ViewDirection;
                this.ReferenceDirection = machine.ReferenceDirection;
                this.RotationDirectionMode = machine.RotationDirectionMode;
                // These three values are assigned, not cloned, so the copy refers to the same
                // external input entity as the source.
                this.ReversibleRotationDirectionExternalInput = machine.ReversibleRotationDirectionExternalInput;
                this.ReversibleRotationDirectionBase = machine.ReversibleRotationDirectionBase;
                this.ReversibleRotationDirection = machine.ReversibleRotationDirection;

                // The clone manager supplies each component's clone, and adding it fires
                // OnMachineComponentsCollectionChanged.
                foreach (MachineComponent component in machine.MachineComponents)
                {
                    this.MachineComponents.Add(cloneManager.GetClone(component));
                }
            }
        }
        #endregion Methods

        #region private Methods
        /// <summary>
        /// Both constructors share these defaults. The collections are created here, and the
        /// handler is attached before any component can be added, so no component misses its
        /// back-link.
        /// </summary>
        void Initialize()
        {
            DataDiagnosticEventEntities = new LantariaObservableCollection<DataDiagnosticEventEntity>();

            MachineComponents = new LantariaObservableCollection<MachineComponent>();
            MachineComponents.CollectionChanged += OnMachineComponentsCollectionChanged;

            RotationDirectionMode = ShaftRotationDirectionMode.Fixed;
            ReversibleRotationDirection = RotationDirection.Clockwise;
            ReversibleRotationDirectionBase = ShaftReversibleUnitBase.ZeroBased;
            StateEntities = new LantariaObservableCollection<ILantariaStateEntity>();

            Orientation = ShaftOrientation.Horizontal;
            ViewDirection = ViewDirection.DriverToDriven;
            // The default reference direction text comes from the resource file.
            ReferenceDirection = ch.AlraBex.Lantaria.Properties.Resources.DefaultShaftReferenceDirection;
            CustomRotationDirection = RotationDirection.Clockwise;
            // For example, 3000 revolutions per minute is converted to the default rotation speed
            // unit before ToString, so the stored text is in that unit.
            NominalSpeed = new PhysicalValue(3000, SystemUnitsProvider.Units.RevolutionPerMinute, true).ConvertTo(SystemUnitsProvider.PhysicalQuantities.RotationSpeed.DefaultUnit).ToString();
            Length = new PhysicalValue(1, SystemUnitsProvider.PhysicalQuantities.Distance.DefaultUnit, true);
        }

        private void CreateStateEntities()
        {
            // A new machine starts with exactly one state entity, an alarm state entity.
            StateEntities.Add(new LantariaAlarmStateEntity());
        }

        /// <summary>
        /// For a replacement both branches run, old items first. Replacing component A with B sets
        /// A.Machine to null, then links B to this machine.
        /// </summary>
        private void OnMachineComponentsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (var machineComponent in e.OldItems.OfType<MachineComponent>())
                {
                    machineComponent.Machine = null;
                }
            }

            if (e.NewItems != null)
            {
                foreach (var machineComponent in e.NewItems.OfType<MachineComponent>())
                {
                    // When there is a parent train, the component is also registered in the
                    // train's MachineComponents, skipping it if already present so the train never
                    // lists it twice.
                    if (MachineTrain != null && !MachineTrain.MachineComponents.Contains(machineComponent))
                        MachineTrain.MachineComponents.Add(machineComponent);
                    machineComponent.Machine = this;
                }
            }
        }
        #endregion private Methods
    }
}
