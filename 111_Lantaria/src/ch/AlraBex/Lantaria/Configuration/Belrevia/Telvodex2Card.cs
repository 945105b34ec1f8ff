using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.PowerConsumption;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Common.Configuration.Vm600;
using ch.AlraBex.Lantaria.Configuration.Belrevia.Validation;
using ch.AlraBex.Lantaria.Belrevia;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Belrevia
{
    /// <summary>
    /// Represent a TelvoDex 2 card in the LANTARIA configuration
    /// </summary>
    public class Telvodex2Card : VM600EthernetCard, IVm600CardManager
    {
        #region Fields

        /// <summary>
        /// This field is used for slot filtering in GetUsableSlotNumbers. AllowedSlots exposes the
        /// same two slots publicly.
        /// </summary>
        private static readonly int[] _usableSlotNumbers = new[] { 0, 1 };
        public static readonly int[] AllowedSlots = new[] { 0, 1 };        

        #endregion

        #region Properties
       
        /// <summary>
        /// Gets the node type of this instance
        /// </summary>
        protected override ConfigurationNodeType NodeType
        {
            get { return ConfigurationNodeTypeProvider.Telvodex2Card; }
        }

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        /// <summary>
        /// Get the device type for this card
        /// </summary>
        public override DeviceType DeviceType
        {
            get { return Telvodex2GlobalProvider.DeviceType; }
        }

        #region Input, Output and Power inputs

        /// <summary>
        /// Gets the number of available dynamic input
        /// </summary>
        public override int NumberOfDynamicInput { get; } = 0;

        /// <summary>
        /// Gets the number of available supplied dynamic input
        /// </summary>
        public override int NumberOfPoweredDynamicInput { get; } = 0;

        /// <summary>
        /// Get the number of available Dc input
        /// </summary>
        public override int NumberOfDcInput { get; } = 0;

        /// <summary>
        /// Gets the number of available supplied Dc input 
        /// </summary>
        public override int NumberOfPoweredDcInput { get; } = 0;

        /// <summary>
        /// Gets the number of tacho inputs
        /// </summary>
        public override int NumberOfTachoInput { get; } = 0;

        /// <summary>
        /// Gets the number of tacho inputs with supply
        /// </summary>
        public override int NumberOfPoweredTachoInput { get; } = 0;

        /// <summary>
        /// Gets the number of available relays
        /// </summary>
        public override int NumberOfRelays { get; } = 0;


        /// <summary>
        /// Gets the number of available Dc output
        /// </summary>
        public override int NumberOfDcOutputs { get; } = 0;

        #endregion

        #region Managed cards

        /// <summary>
        /// Gets the cards managed by this instance
        /// </summary>
        public ItemCollection<IVm600ManageableCard> ManagedCards
        {
            get { return GetValue<ItemCollection<IVm600ManageableCard>>("ManagedCards"); }
            set { SetValue(value, "ManagedCards"); }
        }
        #endregion Managed cards

        #region Fieldbus
        
        /// <summary>
        /// Gets or sets the fieldbus of this instance
        /// </summary>
        public string Fieldbus { get; set; }

        #endregion

        #region AllowDirectConnectionToManagedCards

        /// <summary>
        /// Determine whether we allow the direct connection of this instance to the cards it monitors
        /// </summary>
        public bool AllowDirectConnectionToManagedCards { get; set; }

        #endregion

        #region Current consumption

        /// <summary>
        /// Gets the consumption of the device
        /// </summary>
        public override CurrentConsumption DeviceCurrentConsumption { get; } = new CurrentConsumption(1.55f, 2.0f / 1000.0f, 25.0f, 0, 0, 25, 0, 0, 25);

        /// <summary>
        /// Gets the consumption per dynamic input
        /// </summary>
        public override CurrentConsumption ConsumptionPerDynamicInput { get; } = new CurrentConsumption();

        /// <summary>
        /// Gets the consumption per dc input
        /// </summary>
        public override CurrentConsumption ConsumptionPerDcInput { get; } = new CurrentConsumption();

        /// <summary>
        /// Gets the consumption per tacho
        /// </summary>
        public override CurrentConsumption ConsumptionPerTacho { get; } = new CurrentConsumption();

        /// <summary>
        /// Gets the consumption per relay
        /// </summary>
        public override CurrentConsumption ConsumptionPerRelay { get; } = new CurrentConsumption();

        /// <summary>
        /// Gets the consumption per dc output
        /// </summary>
        public override CurrentConsumption ConsumptionPerDcOutput { get; } = new CurrentConsumption();
        #endregion

        #endregion

        #region IElementDescriptor Implementation

        /// <summary>
        /// The property list is added to the base definition, so the base card properties are saved
        /// as well. Fieldbus and AllowDirectConnectionToManagedCards are written as objects.
        /// ManagedCards is written through a collection definition whose add and remove go through
        /// the ManagedCards collection, so cards restored on load pass through
        /// HandleCollectionChildAdded.
        /// </summary>
        public static readonly PersistedElementDefinition<Telvodex2Card> PersistanceDefinition = new PersistedElementDefinition<Telvodex2Card>(
           "TelvoDex2Card",
           new IPropertyDefinition<Telvodex2Card>[]
               {
                   new ObjectDefinition<Telvodex2Card, string>("Fieldbus", n => n.Fieldbus, (n, v) => n.Fieldbus = v, true),
                   new ObjectDefinition<Telvodex2Card, bool>("AllowDirectConnectionToManagedCards", n => n.AllowDirectConnectionToManagedCards, (n, v) => n.AllowDirectConnectionToManagedCards = v, true),
                   new CollectionDefinition<Telvodex2Card, IVm600ManageableCard>("ManagedCards", n => n.ManagedCards, (n, v) => n.ManagedCards.Add(v), (n, v) => n.ManagedCards.Remove(v), false)
               },
            id => new Telvodex2Card(id),
            VM600EthernetCard.PersistanceDefinition);

        #endregion Persistance member

        #region Constructors

        public Telvodex2Card()
        {
            // Both constructors create ManagedCards, so the collection exists before any load or
            // add reaches the handlers.
            ManagedCards = new ItemCollection<IVm600ManageableCard>();
        }

        public Telvodex2Card(Guid id)
            : base(id)
        {
            // The same collection setup as the parameterless constructor, for instances created
            // with a known id, as the persistence factory does.
            ManagedCards = new ItemCollection<IVm600ManageableCard>();
        }

        #endregion

        #region IVm600CardManager Members

        /// <summary>
        /// Determine whether this instance can manage a the specified <paramref name="otherCard"/>
        /// </summary>
        /// <param name="otherCard">The other card</param>
        public bool IsCardManageable(IVm600ManageableCard otherCard)
        {
            //The card must be inserted in the same rack
            return Equals(Rack, otherCard.Rack);            
        }

        #endregion

        public override IEnumerable<T> GetInputChannels<T>()
        {
            // The card has no input channels, so callers get an empty sequence rather than null.
            return Enumerable.Empty<T>();
        }

        public override void GetProcessingBlocks<TProcessingBlock>(List<TProcessingBlock> list, Func<TProcessingBlock, bool> filter)
        {

        }

        public override void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities)
        {

        }

        #region Ctor methods

        protected override void AddEventEntities()
        {
        }

        #endregion Ctor methods

        #region Collection management

        protected override void HandleCollectionChildAdded(string propertyName, IConfigurationNode[] items)
        {
            // don't forget to call the base to keep event handling
            base.HandleCollectionChildAdded(propertyName, items);

            // Items added to any collection arrive here, so the property name decides whether they
            // are managed cards.
            foreach (var node in items)
            {                
                // At least one of the above collections has received an item, handle them separately
                if (propertyName == "ManagedCards")
                {
                    // Only items that are IVm600ManageableCard are handled. Other node types added
                    // to the collection are skipped.
                    if (node is IVm600ManageableCard card)
                    {
                        // Switching to Direct happens before ManagedBy is set to this, while
                        // removal clears ManagedBy before resetting the mode to None, so the pair
                        // is set in mirror order in the two handlers.
                        card.ManagedByMode = Vm600ManagedByMode.OtherCardInRack;
                        card.ManagedBy = this;
                    }
                }
            }
        }

        protected override void HandleCollectionChildRemoved(string propertyName, IConfigurationNode[] items)
        {
            // don't forget to call the base to keep event handling
            base.HandleCollectionChildRemoved(propertyName, items);

            foreach (var node in items)
            {
                // At least one of the above collections has removed an item, handle them separately
                if (propertyName == "ManagedCards")
                {
                    if (node is IVm600ManageableCard card)
                    {
                        // Releases the card from this manager. Without this, a card taken out of
                        // ManagedCards would still point back to this instance.
                        card.ManagedBy = null;
                        card.ManagedByMode = Vm600ManagedByMode.Server;
                    }
                }
            }
        }
        #endregion

        #region Copy

        /// <summary>
        /// Copy the value of an existing object to this one
        /// </summary>
        /// <param name="sourceNode">Node we want to copy as our new self</param>
        /// <param name="cloneManager">The clone manager</param>
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            // Fieldbus and AllowDirectConnectionToManagedCards are copied. ManagedCards keeps
            // the value of the new instance.
            if (sourceNode is Telvodex2Card telvodex2Card)
            {
                Fieldbus = telvodex2Card.Fieldbus;                
                AllowDirectConnectionToManagedCards = telvodex2Card.AllowDirectConnectionToManagedCards;
            }
        }

        #endregion Copy

        #region RemoveReference

        /// <summary>
        /// Remove all references to the node which should be removed
        /// </summary>
        /// <param name="objToRemove">Object to remove</param>
        /// <param name="modifiedObjects">list of objects which have been modified, can be updated if necessary</param>
        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            base.RemoveReference(objToRemove, modifiedObjects);

            // The removed node is also taken out of ManagedCards, and any change is reported
            // through modifiedObjects.
            RemoveReference(ManagedCards, objToRemove, modifiedObjects);
        }

        #endregion RemoveReference

        #region GetChildren

        /// <summary>
        /// Gets the children of this instance
        /// </summary>
        /// <param name="children">The estimated children</param>
        protected override void GetChildren(List<IConfigurationNode> children, ConfigurationView view)
        {
        }

        #endregion GetChildren

        #region Rack

        protected override int[] GetUsableSlotNumbers(Vm600RackType rackType, int[] rackUsableSlotNumbers)
        {
            // The result keeps only slots 0 and 1 that the rack also offers, so it can be empty if
            // the rack offers neither.
            return _usableSlotNumbers.Intersect(rackUsableSlotNumbers).ToArray();
        }

        #endregion Rack

        #region IConfigurationValidable logic


        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            #region Device Validation

            // Fieldbus must not be null            
            this.ValidateProperty(n => Fieldbus, ValidationResultLevel.ActivationError, ValidationResultMessageProvider.FieldbusEmpty, "Fieldbus", new NotNullValidator<Telvodex2Card, string>(), results);
            // NotNullValidator above catches null and this catches the empty string. Both report
            // FieldbusEmpty, so a null and an empty Fieldbus give the same message.
            this.ValidateProperty(n => Fieldbus, ValidationResultLevel.ActivationError, ValidationResultMessageProvider.FieldbusEmpty, "Fieldbus", new StringLengthValidator<Telvodex2Card>(1, null), results);

            // Only active cards count toward the limit of two. With three managed cards of which
            // one is inactive the count is 2 and the check passes.
            this.ValidateProperty<Telvodex2Card, IEnumerable<IVm600ManageableCard>>(c => c.ManagedCards, ValidationResultLevel.ActivationError, ValidationResultMessageProvider.TooManyManagedCards, "ManagedCards",
                                                  new CountValidator<Telvodex2Card, IVm600ManageableCard>(ComparisonOperator.LessOrEqual, 2, null, null, c => c.IsActive), results);

            // Only one active card of this type is allowed in the rack
            Rack.ValidateProperty<Vm600Rack, IEnumerable<Vm600RackCompatibleCard>>(c => c.Cards.OfType<Telvodex2Card>(), ValidationResultLevel.ActivationError, ValidationResultMessageProvider.TooMuchTelvodex2Cards, "Rack",
                             new CountValidator<Vm600Rack, Vm600RackCompatibleCard>(ComparisonOperator.LessOrEqual, 1, null, null, c => (c.IsActive && c is Telvodex2Card)), results);

            #endregion
        }

        #endregion
    }
}
