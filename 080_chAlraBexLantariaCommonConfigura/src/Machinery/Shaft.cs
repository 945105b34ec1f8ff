using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Properties;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Machinery {
    /// <summary>
    ///     A configuration container class for a specific shaft of a machine.
    /// </summary>
    [ProtoContract(AsReferenceDefault = true)]
    public class Shaft : MachineryConfigurationNode {
        /// <summary>
        /// Names longer than these limits are reported as a SavingError by ValidateNode; the limits
        /// count characters of the stored text, not the speed value.
        /// </summary>
        private const int NOMINAL_SPEED_MAX_LENGTH = 100;
        private const int REFERENCE_DIRECTION_MAX_LENGTH = 100;

        /// <summary>
        ///     Defines the roation direction of Shaft is configurable or fixed.
        /// </summary>
        [ProtoMember(1)]
        public ShaftRotationDirectionMode RotationDirectionMode { get; set; }

        /// <summary>
        ///     Gets or sets the external input. Selecting an item from a list-based variables allows assigning direction
        ///     to shaft. But it needs all presented directions in that list are favorited.
        /// </summary>
        [ProtoMember(2)]
        public IScalarDataEntity ReversibleRotationDirectionExternalInput { get; set; }

        /// <summary>
        ///     Gets or sets the base for counter method for reversible rotation direction.
        /// </summary>
        [ProtoMember(3)]
        public ShaftReversibleUnitBase ReversibleRotationDirectionBase { get; set; }

        /// <summary>
        ///     Gets or sets the reversible rotation direction. After selecting an item from list-based variables,
        ///     a rotation direction is assigned to the shaft in this property.
        /// </summary>
        [ProtoMember(4)]
        public RotationDirection ReversibleRotationDirection { get; set; }

        /// <summary>
        /// protobuf-net does not serialize this back link, so after binary deserialization it stays
        /// null until MachineUnit or Parent is assigned.
        /// </summary>
        [ProtoIgnore]
        private MachineUnit _machineUnit;

        /// <summary>
        ///     Gets or sets the machine unit.
        /// </summary>
        /// <value>
        ///     The machine unit.
        /// </value>
        public MachineUnit MachineUnit {
            // MachineUnit and Parent read and write this same field, so setting either one moves
            // the shaft to another unit.
            get => _machineUnit;
            set => _machineUnit = value;
        }

        /// <summary>
        ///     Gets or sets the length of the shaft.
        /// </summary>
        /// <value>
        ///     The length of the shaft.
        /// </value>
        [PhysicalValueComparisonValidation("0.0 [Meter]", LogicalOperation.More,
            "ec8a429e-3554-40a9-a73f-e5c4efb304d9",
            ValidationResultLevel.ActivationError)]
        [ProtoMember(5)]
        public PhysicalValue Length { get; set; }

        /// <summary>
        ///     Gets a collection of shaft children with all its configured childrens.
        /// </summary>
        /// <value>
        ///     The shaft children nodes.
        /// </value>
        [ProtoMember(6)]
        public ItemCollection<ShaftChild> ShaftChildren {
            // The collection is kept in the base value store under "childrenNodes". This key is
            // separate from the persisted name "ShaftChildrenNodes", so renaming one does not
            // rename the other.
            get => GetValue<ItemCollection<ShaftChild>>("childrenNodes");
            set => SetValue(value, "childrenNodes");
        }

        /// <summary>
        ///     Gets or sets the rotation sense.
        /// </summary>
        /// <value>
        ///     The rotation sense.
        /// </value>
        [ProtoMember(7)]
        public RotationDirection RotationSense { get; set; }

        /// <summary>
        ///     Gets or sets the view direction. DriverToDriven is default.
        /// </summary>
        /// <value>
        ///     The view direction.
        /// </value>
        [ProtoMember(8)]
        public ViewDirection ViewDirection { get; set; }

        /// <summary>
        ///     Gets or sets the nominal speed.
        /// </summary>
        /// <value>
        ///     The speed.
        /// </value>
        [ProtoMember(9)]
        public string NominalSpeed { get; set; }

        /// <summary>
        ///     Gets or sets the orientation.
        /// </summary>
        /// <value>
        ///     The orientation.
        /// </value>
        [ProtoMember(10)]
        public ShaftOrientation Orientation { get; set; }

        /// <summary>
        ///     Gets or sets the reference direction.
        /// </summary>
        [ProtoMember(11)]
        public string ReferenceDirection { get; set; }

        /// <summary>
        ///     Gets a collection of measurement plane.
        /// </summary>
        /// <value>
        ///     The measurement plane nodes.
        /// </value>
        [ProtoMember(12)]
        public ItemCollection<ShaftMeasurementPlane> MeasurementPlanes {
            // The collection is kept in the base value store under "measurementPlaneNodes". The
            // persisted name is "MeasurementPlaneNodes", which is a different string.
            get => GetValue<ItemCollection<ShaftMeasurementPlane>>("measurementPlaneNodes");
            set => SetValue(value, "measurementPlaneNodes");
        }

        /// <summary>
        ///     Gets the configured stages related to this specific shaft (each plane with true stage attribute)
        /// </summary>
        public IEnumerable<Stage> Stages => MeasurementPlanes?.OfType<Stage>();

        /// <summary>
        /// Gets a value indicating whether [has rotation direction].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [has rotation direction]; otherwise, <c>false</c>.
        /// </value>
        public override bool HasRotationDirection => true;

        /// <summary>
        /// Gets the rotation direction.
        /// </summary>
        /// <value>
        /// The rotation direction.
        /// </value>
        public override RotationDirection RotationDirection => RotationSense;

        public override RotationDirection GetMachineryRotationDirection() => RotationDirection;

        /// <summary>
        ///     Initializes a new instance of the <see cref="Shaft" /> class.
        /// </summary>
        protected Shaft() {
            // All three constructors run SetDefaults, so every creation path starts with empty
            // collections and default values. protobuf-net and the persistence factory then
            // overwrite these with the stored values.
            SetDefaults();
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="Shaft" /> class.
        /// </summary>
        /// <param name="idProvider">The component where the Id comes from.</param>
        public Shaft(IIdProvider idProvider)
            : base(idProvider) {
            SetDefaults();
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="Shaft" /> class.
        /// </summary>
        /// <param name="id"> Specifies the ID. </param>
        private Shaft(Guid id)
            : base(id) {
            // The persistence factory calls this constructor, so a loaded shaft keeps its stored
            // id instead of drawing a new one from an id provider.
            SetDefaults();
        }

        /// <summary>
        ///     Validate the node.
        /// </summary>
        /// <param name="results"> Specifies the results. </param>
        protected override void ValidateNode(ValidationResultCollection results) {
            // Validate the base class
            base.ValidateNode(results);

            // Validate itself
            this.ValidateProperty(c => NominalSpeed, ValidationResultLevel.SavingError, "4cb2b072-830a-467e-b450-2821c9a7cd93",
                new StringLengthValidator<ConfigurationNode>(null, NOMINAL_SPEED_MAX_LENGTH), results);

            this.ValidateProperty(c => ReferenceDirection, ValidationResultLevel.SavingError, "9459748a-9bf8-41a8-8c6b-148d1c07f05c",
                new StringLengthValidator<ConfigurationNode>(null, REFERENCE_DIRECTION_MAX_LENGTH), results);

            // The external input is required only in Reversible mode, so a Fixed shaft may leave
            // it null. A missing input is reported at activation level, not saving level.
            if (RotationDirectionMode == ShaftRotationDirectionMode.Reversible) {
                this.ValidateProperty(g => g.ReversibleRotationDirectionExternalInput, ValidationResultLevel.ActivationError, "f4974b46-4f96-4d00-9c19-bc6e33e40672",
                    NotNullValidator<Shaft, IScalarDataEntity>.Instance, results);
            }
        }

        /// <summary>
        ///     Gets all parents.
        /// </summary>
        /// <param name="parents"> Specifies the parents. </param>
        protected override void GetParents(List<IConfigurationNode> parents) {
            // A shaft reports only its machine unit as a parent.
            parents.Add(_machineUnit);
        }

        /// <summary>
        ///     Gets all children.
        /// </summary>
        /// <param name="children"> Specifies the children. </param>
        protected override void GetChildren(List<IConfigurationNode> children) {
            // Children are listed in a set order: base children first, then measurement planes,
            // then other shaft children.
            base.GetChildren(children);

            foreach (ShaftMeasurementPlane shaftMeasurementPlane in MeasurementPlanes) {
                children.Add(shaftMeasurementPlane);
            }

            if (ShaftChildren != null) {
                foreach (ShaftChild child in ShaftChildren) {
                    children.Add(child);
                }
            }
        }

        /// <summary>
        ///     Copy all eligible properties from the given node.
        /// </summary>
        /// <inheritdoc cref="ConfigurationNode.CopyFrom" />
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager) {
            // Copy base class properties
            base.CopyFrom(sourceNode, cloneManager);

            // A source of another type contributes only the base properties.
            if (sourceNode is Shaft sourceShaft) {
                // Copy the properties
                Length = sourceShaft.Length;
                NominalSpeed = sourceShaft.NominalSpeed;
                Orientation = sourceShaft.Orientation;
                RotationSense = sourceShaft.RotationSense;
                ViewDirection = sourceShaft.ViewDirection;
                ReferenceDirection = sourceShaft.ReferenceDirection;
                RotationDirectionMode = sourceShaft.RotationDirectionMode;
                ReversibleRotationDirectionExternalInput = sourceShaft.ReversibleRotationDirectionExternalInput;
                ReversibleRotationDirectionBase = sourceShaft.ReversibleRotationDirectionBase;
                ReversibleRotationDirection = sourceShaft.ReversibleRotationDirection;

                // Create and add clones of the children
                foreach (ShaftMeasurementPlane measurementPlane in sourceShaft.MeasurementPlanes) {
                    // Each plane goes through the clone manager so the copy receives its own
                    // instances. Add appends, so planes already on this shaft stay alongside the
                    // clones.
                    MeasurementPlanes.Add(cloneManager.GetClone(measurementPlane));
                }
                // Create and add clones of the children
                foreach (ShaftChild child in sourceShaft.ShaftChildren) {
                    ShaftChildren.Add(cloneManager.GetClone(child));
                }
            }
        }

        /// <summary>
        ///     Remove the given object from this node.
        /// </summary>
        /// <param name="objToRemove"> Specifies the object to remove. </param>
        /// <param name="modifiedObjects"> Specifies a list of objects that has been modified after the remove. </param>
        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects) {
            // The removal of a measurement plane or of a shaft child sets this flag.
            bool changedChild = false;

            if (objToRemove is ShaftMeasurementPlane plane) {
                // Membership is checked by Id. An object that does not belong to this shaft leaves
                // both collections unchanged.
                if (MeasurementPlanes.Contains(objToRemove.Id)) {
                    MeasurementPlanes.Remove(plane);
                    changedChild = true;
                }
            }
            else if (objToRemove is ShaftChild child) {
                if (ShaftChildren.Contains(objToRemove.Id)) {
                    ShaftChildren.Remove(child);
                    changedChild = true;
                }
            }
            // This check keeps the shaft from being listed twice when several removals share one
            // modifiedObjects list.
            if (changedChild && !modifiedObjects.Contains(this)) {
                modifiedObjects.Add(this);
            }
            // The base removal always runs, whether or not anything was removed above.
            base.RemoveReference(objToRemove, modifiedObjects);
        }

        /// <summary>
        ///     Sets the default values for configuration node.
        /// </summary>
        private void SetDefaults() {
            // Create collections
            MeasurementPlanes = new ItemCollection<ShaftMeasurementPlane>();
            ShaftChildren = new ItemCollection<ShaftChild>();
            // New shafts start in Fixed mode, so no external input is required until the mode is
            // switched to Reversible.
            RotationDirectionMode = ShaftRotationDirectionMode.Fixed;
            ReversibleRotationDirection = RotationDirection.Clockwise;
            ReversibleRotationDirectionBase = ShaftReversibleUnitBase.ZeroBased;

            // Set default properties
            Orientation = ShaftOrientation.Horizontal;
            ViewDirection = ViewDirection.DriverToDriven;
            ReferenceDirection = ch.AlraBex.Lantaria.Properties.Resources.DefaultShaftReferenceDirection;
            RotationSense = RotationDirection.Clockwise;
            // The nominal speed of 3000 rpm is converted to the default rotation speed unit and
            // stored as text. For example, it becomes 50 if that unit is Hertz, or stays 3000 if
            // the unit is rpm.
            NominalSpeed = (
                new PhysicalValue(3000f, SystemUnitsProvider.Units.RevolutionPerMinute, true)
                    .ConvertTo(SystemUnitsProvider.PhysicalQuantities.RotationSpeed.DefaultUnit)).ToString();
            // One unit of the default distance unit is above zero in any unit, so a new shaft
            // passes the Length > 0 activation check.
            Length = new PhysicalValue(1f,
                SystemUnitsProvider.PhysicalQuantities.Distance.DefaultUnit, true);
        }

        /// <summary>
        ///     Persistance definition.
        /// </summary>
        public static readonly PersistedElementDefinition<Shaft> PersistanceDefinition =
            new PersistedElementDefinition<Shaft>("Shaft",
                new IPropertyDefinition<Shaft>[] {
                    new ObjectDefinition<Shaft, ShaftRotationDirectionMode>(nameof(RotationDirectionMode), n => n.RotationDirectionMode,
                        (n, v) => n.RotationDirectionMode = v, true),
                    new ObjectDefinition<Shaft, IScalarDataEntity>(nameof(ReversibleRotationDirectionExternalInput), n => n.ReversibleRotationDirectionExternalInput,
                        (n, v) => n.ReversibleRotationDirectionExternalInput = v, false),
                    new ObjectDefinition<Shaft, ShaftReversibleUnitBase>(nameof(ReversibleRotationDirectionBase), n => n.ReversibleRotationDirectionBase,
                        (n, v) => n.ReversibleRotationDirectionBase = v, true),
                    new ObjectDefinition<Shaft, RotationDirection>(nameof(ReversibleRotationDirection), n => n.ReversibleRotationDirection,
                        (n, v) => n.ReversibleRotationDirection = v, true),
                    new ObjectDefinition<Shaft, PhysicalValue>(nameof(Length), n => n.Length, (n, v) => n.Length = v, true),
                    new CollectionDefinition<Shaft, ShaftChild>("ShaftChildrenNodes", n => n.ShaftChildren, (n, v) => n.ShaftChildren.Add(v), (n, v) => n.ShaftChildren.Remove(v), true),
                    new ObjectDefinition<Shaft, RotationDirection>(nameof(RotationSense), n => n.RotationSense, (n, v) => n.RotationSense = v, true),
                    new ObjectDefinition<Shaft, ViewDirection>(nameof(ViewDirection), n => n.ViewDirection, (n, v) => n.ViewDirection = v, true),
                    new ObjectDefinition<Shaft, string>(nameof(NominalSpeed), n => n.NominalSpeed, (n, v) => n.NominalSpeed = v, true),
                    new ObjectDefinition<Shaft, ShaftOrientation>(nameof(Orientation), n => n.Orientation, (n, v) => n.Orientation = v, true),
                    new ObjectDefinition<Shaft, string>(nameof(ReferenceDirection), n => n.ReferenceDirection, (n, v) => n.ReferenceDirection = v, true),
                    new CollectionDefinition<Shaft, ShaftMeasurementPlane>("MeasurementPlaneNodes", n => n.MeasurementPlanes, (n, v) => n.MeasurementPlanes.Add(v),
                        (n, v) => n.MeasurementPlanes.Remove(v), true)
                }, id => new Shaft(id), MachineryConfigurationNode.PersistanceDefinition);

        /// <summary>
        ///     Gets the configuration node type.
        /// </summary>
        /// <returns> NodeType of this configuration node. </returns>
        protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.Shaft;

        /// <summary>
        ///     Gets or sets the parent object ID.
        /// </summary>
        /// <value>The parent ID.</value>
        public override IConfigurationNode Parent {
            get => _machineUnit;
            // The cast throws InvalidCastException for any parent that is not a MachineUnit. A
            // null value is accepted.
            set => _machineUnit = (MachineUnit)value;
        }

        /// <summary>
        /// The persisted element "Shaft" extends the MachineryConfigurationNode definition. Its
        /// factory rebuilds instances through the id constructor.
        /// </summary>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;
    }
}
