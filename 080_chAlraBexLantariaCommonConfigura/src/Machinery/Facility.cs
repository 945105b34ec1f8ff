/*
 * Defines a facility configuration node that holds child machinery containers in an observable
 * collection and passes them to the node operations it inherits. The persistence definition
 * declares that collection as a persisted child collection with add and remove delegates, chains
 * to the MachineryContainer definition and creates instances through the Guid constructor. Tree
 * walking, reference removal, copying and validation each call the base implementation and then
 * handle the child collection. Validation adds a saving-error rule that the facility's name be
 * unique among the Facility children of its parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Machinery {
    /// <summary>
    ///   This class represents a facility.
    /// </summary>
    [UniqueValidationClass("MachineryContainerParent", "Name", false, false, "C3C4381D-53E7-4395-B9AB-5F7A04EF40A0", 
        Level = Validation.ValidationResultLevel.SavingError)]
    [LocalizedDisplayNameAttribute(typeof(ch.AlraBex.Lantaria.Localization.Clients.Configurators.Machinery), "Facility")]
    public class Facility : MachineryContainer {
        #region Members

        #region Public Members

        /// <summary>
        ///   This is the schema definition for this object.
        /// </summary>
        public new static readonly PersistedElementDefinition<Facility> PersistanceDefinition = new PersistedElementDefinition<Facility>(
            "37FDA48E-5BEC-453C-AD28-C1B334D278B5", new IPropertyDefinition<Facility>[] { new CollectionDefinition<Facility, MachineryContainer>("52CCB15E-B0BD-437C-A704-F87098FB69C2", n => n.MachineryContainerChildren, (n, v) => n.MachineryContainerChildren.Add(v), (n, v) => n.MachineryContainerChildren.Remove(v), true) },
            id => new Facility(id), MachineryContainer.PersistanceDefinition, null);

        private static System.Resources.ResourceManager PropertyResourceManager {
            get {
                return new System.Resources.ResourceManager(typeof(MachineryContainer));
            }
        }

        /// <summary>
        ///   This is the persistance definition describing the configuration persistance schema that is needed to persist one
        ///   instance of this class to the configuration XML.
        /// </summary>
        public override Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition {
            get {
                return PersistanceDefinition;
            }
        }

        /// <summary>
        /// The machinery container children.
        /// </summary>
        public Collections.LantariaObservableCollection<MachineryContainer> MachineryContainerChildren {
            get {
                return GetValue<Collections.LantariaObservableCollection<MachineryContainer>>("MachineryContainerChildren");
            }
            set {
                SetValue(value, "MachineryContainerChildren");
            }
        }

        #endregion

        #region Private Members

        protected override ConfigurationNodeType NodeType
        {
            // Supplies the node type the base class uses to identify this node as a facility.
            get { return ConfigurationNodeTypeProvider.Facility; }
        }

        #endregion

        #endregion

        #region Constructors

        public Facility() {
            this.Initialize();
        }

        /// <summary>
        /// Serves as the factory in PersistanceDefinition, so loaded facilities keep their stored
        /// id and still get a fresh, empty child collection from Initialize.
        /// </summary>
        private Facility(Guid id)
            : base(id) {
            this.Initialize();
        }

        #endregion

        #region Methods

        #region Public Methods
        /// <summary>
        /// The get machinery rotation direction.
        /// </summary>
        /// <returns>
        /// The <see cref="RotationDirection"/>.
        /// </returns>
        public override RotationDirection GetMachineryRotationDirection() {
            // A facility has no rotation of its own, so it reports NotApplicable instead of
            // deriving a direction.
            return RotationDirection.NotApplicable;
        }

        /// <summary>
        /// The remove reference.
        /// </summary>
        /// <param name="objToRemove">
        /// The object to remove.
        /// </param>
        /// <param name="modifiedObjects">
        /// The modified objects.
        /// </param>
        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects) {
            // Tracks whether this facility itself changed, so it is reported as modified only when
            // a child was actually removed.
            bool removeSuccess = false;
            var facilityObject = objToRemove as MachineryContainer;

            // Only a MachineryContainer held directly in this facility's children is removed here;
            // any other node type, or a container elsewhere in the tree, leaves the collection
            // unchanged.
            if (facilityObject.IsNotNull() && this.MachineryContainerChildren.Contains(facilityObject)) {
                this.MachineryContainerChildren.Remove(facilityObject);
                removeSuccess = true;
            }
            // The Contains check keeps this facility from appearing twice in modifiedObjects when
            // several removals touch it.
            if (removeSuccess && (!modifiedObjects.Contains(this))) {
                modifiedObjects.Add(this);
            }

            // Runs whether or not a child was removed, so the base class can also drop its own
            // references to the node.
            base.RemoveReference(objToRemove, modifiedObjects);
        }

        /// <summary>
        /// The validate.
        /// </summary>
        /// <returns>
        /// The <see cref="ValidationRuleSet"/>.
        /// </returns>
        public override ValidationRuleSet GetValidationRules() {

            ValidationRuleSet rules = base.GetValidationRules();
            var uniqueRules = new List<IValidationRule>();

            // The compared value is this facility's name, and the candidates are the names of all
            // Facility children of its MachineryContainerParent. Containers of other types under
            // the same parent are ignored, so a facility may share a name with one of them.
            uniqueRules.Add(
                new EnumerableComparisonValidationRule<Facility>(
                    ValidationResultLevel.SavingError,
                    facility => new[] { facility.Name },
                    o =>
                    o.MachineryContainerParent.MachineryContainerChildren.OfType<Facility>()
                        .Select(x => x.Name),
                    EnumerableComparisonType.IsUnique,
                    facility => string.Format(ch.AlraBex.Lantaria.Localization.Packages.Common.Machinery.LocationNameMustBeUnique, facility.Name),
                    null,
                    null));

            // Returns a new set keyed by the runtime type that holds the uniqueness rule alongside
            // the inherited rules.
            return new ValidationRuleSet(this.GetType(), uniqueRules, rules);
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// The get children.
        /// </summary>
        /// <param name="children">
        /// The children.
        /// </param>
        protected override void GetChildren(List<IConfigurationNode> children) {
            // Base children are collected first, so the direct machinery containers follow them in
            // the resulting list.
            base.GetChildren(children);
            foreach (var machineryContainerChild in this.MachineryContainerChildren) {
                children.Add(machineryContainerChild);
            }
        }

        /// <summary>
        /// The copy from.
        /// </summary>
        /// <param name="sourceNode">
        /// The source node.
        /// </param>
        /// <param name="cloneManager">
        /// The clone manager.
        /// </param>
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager) {
            // The base copy runs first, and the child collection is filled afterwards only when
            // the source is a Facility. Any other source type contributes only its base state.
            base.CopyFrom(sourceNode, cloneManager);
            var facility = sourceNode as Facility;

            if (facility.IsNotNull()) {
                foreach (MachineryContainer machineryContainerChild in facility.MachineryContainerChildren) {
                    // Each child is added as the object returned by cloneManager.GetClone, not as
                    // the source's own child instance.
                    this.MachineryContainerChildren.Add(cloneManager.GetClone(machineryContainerChild));
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The initialize.
        /// </summary>
        private void Initialize() {
            // Both constructors call this, so MachineryContainerChildren exists before the
            // persistence add and remove delegates or any node operation use it.
            this.MachineryContainerChildren = new Collections.LantariaObservableCollection<MachineryContainer>();
        }

        #endregion

        #endregion
    }
}
