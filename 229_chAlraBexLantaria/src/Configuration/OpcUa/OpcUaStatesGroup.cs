using JetBrains.Annotations;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ImportExport;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Configuration.States;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Configuration.Validation;
using ch.AlraBex.Lantaria.Localization.Packages.OpcUa;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.OpcUa;
using ch.AlraBex.Lantaria.OpcUa.Client.Configuration.StateEntities;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using LocalizedDisplayNameAttribute = ch.AlraBex.Lantaria.LocalizedDisplayNameAttribute;
using OpcUaTexts = ch.AlraBex.Lantaria.Localization.Packages.OpcUa.OpcUa;

namespace ch.AlraBex.Lantaria.Configuration.OpcUa
{
    /// <summary>
    /// Provides a <see cref="StatesGroup"/> customized for an OPC UA System.
    /// </summary>
    [UniqueValidationClass ("Device", "Name","3868B358-262A-4DE5-9EC2-37F08B52F803", Level = Common.Configuration.Validation.ValidationResultLevel.ActivationError)]
    public class OpcUaStatesGroup : StatesGroup, IExportableStatesGroup, IConfigurationNodeSlotElement
    {
        #region fields

        /// <summary>
        /// The <see cref="PersistedElementDefinition{T}"/> used for persistence 
        /// of the <see cref="OpcUaStatesGroup"/>.
        /// </summary>
        public static readonly PersistedElementDefinition<OpcUaStatesGroup> PersistanceDefinition =
            new PersistedElementDefinition<OpcUaStatesGroup>(
                nameof(OpcUaStatesGroup),
                new IPropertyDefinition<OpcUaStatesGroup>[]
                {
                    new CollectionDefinition<OpcUaStatesGroup, OpcUaStateEntity>(
                        nameof(OpcUaStateEntities),
                        n => n.OpcUaStateEntities,
                        (n, v) => n.OpcUaStateEntities.Add(v),
                        (n, v) => n.OpcUaStateEntities.Remove(v),
                        true),
                    new ObjectDefinition<OpcUaStatesGroup, OpcUaTimestamping>(
                        nameof(Timestamping),
                        n => n.Timestamping,
                        (n, s) => n.Timestamping = s,
                        true)
                },
                id => new OpcUaStatesGroup(id),
                StatesGroup.PersistanceDefinition
                );

        #endregion fields

        #region properties

        /// <summary>
        /// Gets the type of this node.
        /// </summary>
        [NotNull]
        protected override ConfigurationNodeType NodeType => OpcUaConfigurationNodeTypeProvider.OpcUaStatesGroup;

        /// <summary>
        /// Gets the ElementDefinition defined by the inherited classes.
        /// </summary>
        /// <value>
        /// The ElementDefinition for that specific object
        /// </value>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        ///  Gets all <see cref="ILantariaStateEntity"/>s of all entities
        /// </summary>
        [NotNull]
        public IEnumerable<ILantariaStateEntity> StateEntities => OpcUaStateEntities;

        /// <summary>
        /// Gets or sets all states.
        /// </summary>
        [CountValidation (LogicalOperation.More, 0, "D8E2F702-464E-4AAF-BA6F-245EAA36E2E1", Common.Configuration.Validation.ValidationResultLevel.ActivationError)]
        [OpcUaLicenseClientTagsAndStatesCountValidation("D032327F-A6FF-409F-9468-0A70103B8329")]
        [LocalizedDisplayName(typeof(OpcUaTexts), nameof(OpcUaTexts.States))]
        [NotNull]
        public ItemCollection<OpcUaStateEntity> OpcUaStateEntities
        {
            get => GetValue<ItemCollection<OpcUaStateEntity>>();
            set => SetValue(value);
        }

        /// <summary>
        /// Gets or sets the Timestamping of the OpcUa configuration.
        /// </summary>
        [LocalizedDisplayName(typeof(OpcUaTexts), nameof(OpcUaTexts.Timestamping))]
        public OpcUaTimestamping Timestamping
        {
            get => GetValue<OpcUaTimestamping>();
            set => SetValue(value);
        }

        /// <summary>
        /// Gets the device.
        /// </summary>
        [DependsOnProperty ("Parent")]
        [CanBeNull]
        public OpcUaDevice Device => (Slot?.OwningCollection)?.Owner as OpcUaDevice;

        /// <summary>
        /// Gets the Slot this node is configured to.
        /// </summary>
        [DependsOnProperty("Parent")]
        [CanBeNull]
        public ISlot Slot => GetValue<ISlot>();

        /// <summary>
        /// Gets a value indicating whether this instance can be removed. In this case always true.
        /// </summary>
        /// <value><c>true</c> if this instance [can remove]; otherwise, <c>false</c>.</value>
        public bool CanRemove => true;

        #endregion properties

        /// <summary>
        /// Initializes a new instance of the <see cref="OpcUaStatesGroup"/> class.
        /// <para>
        /// Used by the configuration framework.
        /// </para>
        /// </summary>
        public OpcUaStatesGroup()
        {
            Initialize();
        }

        private OpcUaStatesGroup (System.Guid id)
            : base (id)
        {
            Initialize( );
        }

        /// <summary>
        /// Gets the views of the <see cref="T:ch.AlraBex.Lantaria.Common.Configuration.ConfigurationView" /> to which this object belongs.
        /// </summary>
        /// <param name="views">The views to which this object belongs.</param>
        public override void GetViews (List<ConfigurationView> views)
        {
            // Adds Hardware only when absent, so the shared list never holds duplicates even if
            // several nodes report the same view.
            if (!views.Contains (ConfigurationView.Hardware))
            {
                views.Add (ConfigurationView.Hardware);
            }
        }

        /// <summary>
        /// Removes a reference to the object to remove. Note that this method may remove other references as well, for example
        /// if references to other objects become obsolete.
        /// </summary>
        /// <param name="objToRemove">The object to remove.</param>
        /// <param name="modifiedObjects">The objects that have been modified during the remove process.</param>
        public override void RemoveReference (ConfigurationNode objToRemove, List <ConfigurationNode> modifiedObjects)
        {
            var modified = false;

            // The Contains check by id keeps an entity that belongs to another group from being
            // touched here; only removal of one of this group's own states marks the group as
            // modified.
            if (objToRemove is OpcUaStateEntity opcUaStateEntity &&
                OpcUaStateEntities.Contains (objToRemove.Id))
            {
                OpcUaStateEntities.Remove (opcUaStateEntity);
                modified = true;
            }

            // The group is listed at most once in modifiedObjects, even when several removals in
            // one pass touch it.
            if (modified && !modifiedObjects.Contains (this))
            {
                modifiedObjects.Add (this);
            }
            // The base class still gets the chance to drop its own references after the state
            // collection has been cleaned.
            base.RemoveReference (objToRemove, modifiedObjects);
        }

        /// <summary>
        /// Gets the validation rules of this object.
        /// </summary>
        /// <returns>The <see cref="T:ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules.ValidationRuleSet" />.</returns>
        public override ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules.ValidationRuleSet GetValidationRules()
        {
            var baseSet = base.GetValidationRules();
            // The rule set is chained onto the base rules, so the base checks still run along with
            // the rule that at least one state is configured.
            return new ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules.ValidationRuleSet(GetType(), 
                new ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules.IValidationRule[]
                {
                    new ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules.ValueComparisonValidationRule<OpcUaStatesGroup>(Common.Configuration.Validation.ValidationResultLevel.ActivationError, g => g.OpcUaStateEntities.Count, _ => 0, Common.Configuration.ValidationFramework.Rules.ValueComparisonType.Greater, _ => OpcUaTexts.NumberOfStatesGreaterThanZero)
                }, baseSet);
        }

        /// <summary>
        /// Gets the default name of the object. If there is one, it is used when adding the node to the hardware. If it cannot
        /// be used because it is not unique, the user is asked to input another name.
        /// </summary>
        /// <returns>The default name or <c>null</c> if there is none.</returns>
        public override string GetDefaultName()
        {
            // With no slot there is no default name, and the caller has to ask for one.
            return Slot?.Name;
        }

        /// <summary>
        /// Determines whether this node is in the specified <paramref name="view"/>.
        /// </summary>
        protected override bool IsInView(ConfigurationView view)
        {
            return Equals(view, ConfigurationView.Hardware);
        }

        /// <summary>
        /// Gets the children of the object. An ellipses is shown in the Configurer for nodes with children.
        /// </summary>
        /// <param name="children">The children.</param>
        protected override void GetChildren (List <IConfigurationNode> children)
        {
            children.AddRange (OpcUaStateEntities);
        }

        /// <summary>
        /// Gets the parents of the object.
        /// </summary>
        /// <param name="parents">The parents of the object.</param>
        protected override void GetParents(List <IConfigurationNode> parents)
        {
            base.GetParents(parents);
            // Device is null when the slot or its owning collection is missing, and it is added
            // anyway, so a null entry can reach the parents list.
            parents.Add(Device);
        }

        /// <summary>
        /// Copies all properties from the source node (excluding references to other objects).
        /// </summary>
        protected override void CopyFrom(ConfigurationNode sourceNode, Common.Configuration.CloneManager.ConfigCloneManager cloneManager)
        {
            // Each state is cloned through the clone manager rather than shared, so the copy owns
            // its own entities. Timestamping is an enum-like value and is assigned directly.
            base.CopyFrom(sourceNode, cloneManager);

            if (sourceNode is OpcUaStatesGroup sourceObject)
            {
                foreach (var opcUaStateEntity in sourceObject.OpcUaStateEntities)
                {
                    // Clones are appended, so a target that already holds states keeps them next
                    // to the copied ones.
                    OpcUaStateEntities.Add(cloneManager.GetClone(opcUaStateEntity));
                }
                Timestamping = sourceObject.Timestamping;
            }         
        }

        private void Initialize()
        {
            // Both constructors run this, so a group that is loaded from persistence by id also
            // starts with an empty collection and source timestamping until the stored values
            // overwrite them.
            OpcUaStateEntities = new ItemCollection <OpcUaStateEntity> ();
            Timestamping = OpcUaTimestamping.OpcUaSourceTimestamp;
        }
    }
}
