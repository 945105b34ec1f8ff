/*
 * Models a Modbus processing block that appears only in the hardware view and owns a collection of
 * Modbus data entities, a polling update rate and a block-request flag. It also acts as a single
 * point that can be linked to one machinery node. The owning Modbus device is found through the
 * slot's owning collection, and that device limits the scope of the name uniqueness check in
 * validation. Check state, alarm sources, entity lookup, children and reference removal all walk
 * the Entities collection, which both constructors create through Initialize. Cloning copies the
 * settings and each entity's clone from the clone manager, and persistence rebuilds instances
 * through the private Guid constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.ImportExport;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Modbus
{
    /// <summary>
    /// Representation of a Modbus processing block (master)
    /// </summary>
    public class ModbusProcessingBlock : ProcessingBlock, ISinglePoint, IExportableProcessingBlock, IConfigurationNodeSlotElement
    {
        #region Fields
        /// <summary>
        /// Backing field that the AssociatedMachineryNode setter keeps in step with that node's
        /// Points list, so the link is held on both sides.
        /// </summary>
        private MachineryConfigurationNode _associatedMachineryNode;
        /// <summary>
        /// Holds an explicitly set or persisted point name. The first read while it is null or
        /// empty copies Name into it, and later reads return that stored copy.
        /// </summary>
        private String _pointName;
        /// <summary>
        /// Lower bound for UpdateRate checked in ValidateNode; a smaller rate produces a warning,
        /// not an activation error.
        /// </summary>
        private static readonly TimeSpan _minimumUpdateRate = TimeSpan.FromMilliseconds(100);
        #endregion

        #region Properties

        /// <summary>
        /// Gets the processing node type.
        /// </summary>
        /// <value>
        /// The node type.
        /// </value>
        protected override ConfigurationNodeType NodeType
        {
            get
            {
                return ModbusConfigurationNodeTypeProvider.ModbusProcessingBlock;
            }
        }
        /// <summary>
        /// Return true if the element is in the view passed in parameter
        /// </summary>
        /// <param name="view">A configuration view</param>
        protected override bool IsInView(ConfigurationView view)
        {
            // The block belongs to the hardware view and to no other view.
            return Equals(view, ConfigurationView.Hardware);
        }
        
        /// <summary>
        /// Determines whether [is involved in device] [the specified devices].
        /// </summary>
        /// <param name="devices">The devices.</param>
        /// <returns></returns>
        public override Boolean IsInvolvedInDevice(params DeviceType[] devices)
        {
            // Copies the params array into a list only to use Contains; an empty argument list
            // therefore returns false.
            var deviceList = new List<DeviceType>(devices);
            return deviceList.Contains(ModbusGlobalProvider.DeviceType);
        }

        /// <summary>
        /// Description of how this element is persisted
        /// </summary>
        /// <value>
        /// The element definition.
        /// </value>
        public override IElementDefinition ElementDefinition
        {
            // Returns the static PersistanceDefinition declared below, which hides the base
            // class's definition through new.
            get { return PersistanceDefinition; }
        }

        /// <summary>
        /// Gets the device to which this processing block belongs, if any
        /// </summary>
        [DependsOnProperty("Parent")]
        public ModbusDevice Device
        {
            get
            {
                // Walks from slot to owning collection to owner. A null at any step, or an owner
                // that is not a ModbusDevice, yields null; for example, a block not placed in any
                // slot has no Device.
                var slot = GetValue<ISlot>("Slot");
                var slotCollection = slot == null ? null : slot.OwningCollection;
                return slotCollection == null ? null : slotCollection.Owner as ModbusDevice;
            }
        }

        /// <summary>
        /// Gets the modbus backplane slot or null
        /// </summary>
        [DependsOnProperty("Parent")]
        public ISlot Slot
        {
            get { return GetValue<ISlot>("Slot"); }
        }

        /// <summary>
        /// Gets the entities
        /// </summary>
        public ItemCollection<ModbusDataEntity> Entities
        {
            get { return GetValue<ItemCollection<ModbusDataEntity>>("Entities"); }
            // Replaces the whole collection rather than its contents; Initialize uses this to
            // start each instance with an empty collection.
            set { SetValue(value, "Entities"); }
        }
        /// <summary>
        /// Exposes the same Modbus entity collection to exporters as plain DataEntity items.
        /// </summary>
        IEnumerable<DataEntity> IExportableProcessingBlock.Entities
        {
            get { return Entities; }
        }
        /// <summary>
        /// Gets or sets the update rate.
        /// </summary>
        /// <value>
        /// The update rate.
        /// </value>
        public TimeSpan UpdateRate { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [request data in block].
        /// </summary>
        /// <value>
        /// <c>true</c> if [request data in block]; otherwise, <c>false</c>.
        /// </value>
        public Boolean RequestDataInBlock { get; set; }

        # region Check State
        /// <summary>
        /// Gets the state of the check for a machinery configuration node
        /// </summary>
        public override CheckState CheckState
        {
            get
            {
                return GetCheckState();
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance can be removed.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance can be removed; otherwise, <c>false</c>.
        /// </value>
        public Boolean CanRemove { get { return true; } }

        /// <summary>
        /// A disabled block reports NotChecked whatever its entities are. Otherwise it reports
        /// Checked when every entity is enabled and PartCheck when any is disabled. Example: three
        /// entities with one disabled gives 2 versus 3, so PartCheck; an empty collection gives 0
        /// equals 0, so Checked.
        /// </summary>
        private CheckState GetCheckState()
        {
            if (IsDisabled)
                return CheckState.NotChecked;

            if (Entities.Count(e => !e.IsDisabled) == Entities.Count)
                return CheckState.Checked;
            
            return CheckState.PartCheck;
        }
        #endregion Check State

        #region IPoint

        PointType IPoint.PointType
        {
            get { return PointType.SinglePoint; }
        }

        public String PointName
        {
            get
            {
                // Lazily defaults to the module name and stores it, so a persisted or assigned
                // name takes precedence.
                if (String.IsNullOrEmpty(_pointName))
                    _pointName = Name; // default point name value = module name
                return _pointName;
            }
            set { _pointName = value; }
        }

        Boolean ISinglePoint.HasAngle { get { return false; } }

        AngleValue ISinglePoint.Angle
        {
            get { return null; }
            // HasAngle is false, so assigning an angle is rejected rather than ignored.
            set { throw new InvalidOperationException(); }
        }

        public MachineryConfigurationNode AssociatedMachineryNode
        {
            get { return _associatedMachineryNode; }
            set
            {
                // Assigning the current value is a no-op. Otherwise the block leaves the old
                // node's Points and joins the new one's, and the Contains checks prevent duplicate
                // entries. Assigning null only detaches the block.
                if (_associatedMachineryNode != value)
                {
                    if (_associatedMachineryNode != null && _associatedMachineryNode.Points.Contains(this))
                        _associatedMachineryNode.Points.Remove(this);

                    _associatedMachineryNode = value;

                    if (value != null && !value.Points.Contains(this))
                        value.Points.Add(this);
                }
            }
        }
        #endregion IPoint

        #endregion Properties

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="ModbusProcessingBlock"/> class.
        /// </summary>
        public ModbusProcessingBlock()
        {
            // Only the public constructor adds the alarm state entity; the Guid constructor used
            // by the persistence factory runs Initialize alone.
            Initialize();
            CreateStateEntities();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ModbusProcessingBlock"/> class
        /// </summary>
        /// <param name="id">The unique identifier.</param>
        private ModbusProcessingBlock(Guid id)
            : base(id)
        {
            Initialize();
        }
        #endregion Construction

        #region Methods
        public override void GetViews(List<ConfigurationView> views)
        {
            // Adds the hardware view at most once, so repeated calls over many nodes leave no
            // duplicates in the shared list.
            if (!views.Contains(ConfigurationView.Hardware))
                views.Add(ConfigurationView.Hardware);
        }

        /// <summary>
        /// Gets all entities which could be source of alarm in a processing block.
        /// </summary>
        public IEnumerable<ILantariaEntity> GetAlarmSourceEntities()
        {
            var entities = Entities;
            // Maps each entity to its state entity for the alarm state definition id. It returns
            // null, not an empty sequence, when Entities is null, and the result is materialized
            // as a list.
            return entities == null ? null : entities.Select(e => e.GetStateEntity(StatesDefinitionProvider.AlarmState.Definition.Id)).ToList<ILantariaEntity>();
        }

        public IEnumerable<IAlarm> GetSourceAlarms()
        {
            // Flattens the alarms of all entities into one list, in entity order.
            return Entities.SelectMany(e => e.Alarms).ToList();
        }

        public override String GetName(ConfigurationView configurationView)
        {
            // The hardware view shows the module Name, and every other view shows the PointName.
            return Equals(configurationView, ConfigurationView.Hardware) ? Name : PointName;
        }

        /// <summary>
        /// Adds only entities that cast to TEntityType, keyed by Id. Dictionary.Add throws if the
        /// caller's dictionary already holds one of those ids.
        /// </summary>
        public override void GetEntities<TEntityType>(Dictionary<Guid, TEntityType> entities)
        {
            foreach (var entity in Entities)
            {
                var converted = entity as TEntityType;
                if (converted != null)
                    entities.Add(converted.Id, converted);
            }
        }

        Boolean IPoint.CanBeAssociated(MachineryConfigurationNode configurationNode)
        {
            return true;
        }

        /// <summary>
        /// Two kinds of reference are handled here: a contained data entity, matched by Id before
        /// removal, and the associated machinery node, also matched by Id. Either one marks this
        /// block as modified.
        /// </summary>
        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            var modified = false;
            if (objToRemove is ModbusDataEntity)
            {
                if (Entities.Contains(objToRemove.Id))
                {
                    Entities.Remove((ModbusDataEntity)objToRemove);
                    modified = true;
                }
            }

            if (objToRemove is MachineryConfigurationNode)
                if (AssociatedMachineryNode != null)
                    if (objToRemove.Id.Equals(AssociatedMachineryNode.Id))
                    {
                        AssociatedMachineryNode = null;
                        modified = true;
                    }

            if (modified)
            {
                // Records this block once in modifiedObjects even if both kinds of reference were
                // removed.
                if (!modifiedObjects.Contains(this))
                    modifiedObjects.Add(this);
            }

            // The base class handles its own references on every call, whether or not anything
            // changed here.
            base.RemoveReference(objToRemove, modifiedObjects);
        }

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            PointValidationHelper.Validate(this, results);

            // The name must be unique among the device's other active blocks; the block without a
            // Device compares against an empty set and passes. The second lambda is the IsActive
            // predicate given to the validator.
            this.ValidateProperty(s => s.Name, ValidationResultLevel.ActivationError, ModbusValidationResultMessageProvider.ProcessingNameNotUnique, "Name",
                new UniqueValidator<ModbusProcessingBlock, String>(pb => pb.Device == null ? Enumerable.Empty<ModbusProcessingBlock>() : pb.Device.ProcessingBlocks.ActiveElements.Where(p => p != this), pb => pb.IsActive), results);
            
            // Only an active block is warned when it has no active entities; the count validator
            // requires more than zero.
            if (IsActive)
            {
                this.ValidateProperty(p => p.Entities, ValidationResultLevel.Warning,
                                      ModbusValidationResultMessageProvider.NumberOfEntitiesNotZero,
                                      "Entities",
                                      new CountValidator<ModbusProcessingBlock, ModbusDataEntity>(ComparisonOperator.Greater, 0, (ModbusDataEntity e) => e.IsActive), results);
            }
            
            // For example, a 50 ms rate is below the 100 ms minimum and produces a warning; the
            // default of one second passes.
            this.ValidateProperty(p => p.UpdateRate, ValidationResultLevel.Warning, 
                ModbusValidationResultMessageProvider.UpdateRateOutOfRange, 
                "UpdateRate", new ComparisonValidator<ModbusProcessingBlock, TimeSpan>(ComparisonOperator.GreaterOrEquals, _minimumUpdateRate), results);
        }
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            base.GetChildren(children);

            // Entities are listed after whatever children the base class contributes.
            children.AddRange(Entities);
        }

        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            // Clears any point name inherited from the source, so the copy's PointName falls back
            // to its own Name on the next read.
            _pointName = null;

            var modbusPb = sourceNode as ModbusProcessingBlock;
            if (modbusPb != null)
            {
                UpdateRate = modbusPb.UpdateRate;
                RequestDataInBlock = modbusPb.RequestDataInBlock;

                // Each source entity is added as the clone obtained from the clone manager, not as
                // the source object itself.
                foreach (var entity in modbusPb.Entities)
                {
                    Entities.Add(cloneManager.GetClone<ModbusDataEntity>(entity));
                }
            }
        }
        #endregion Methods

        #region private methods
        private void Initialize()
        {
            // The defaults are an empty entity collection and a one-second update rate; both are
            // overwritten by CopyFrom or by persisted values.
            Entities = new ItemCollection<ModbusDataEntity>();
            UpdateRate = TimeSpan.FromSeconds(1);
        }

        private void CreateStateEntities()
        {
            // Gives the block the alarm state entity that alarm handling looks up.
            StateEntities.Add(new LantariaAlarmStateEntity());
        }

        #endregion private methods

        /// <summary>
        /// ModbusProcessingBlockPersitanceDefinition
        /// </summary>
        public static new readonly PersistedElementDefinition<ModbusProcessingBlock> PersistanceDefinition =
            new PersistedElementDefinition<ModbusProcessingBlock>("modbusProcessingBlock",
                                                                  new IPropertyDefinition<ModbusProcessingBlock>[]
                                                                  {
                                                                  new CollectionDefinition<ModbusProcessingBlock, ModbusDataEntity>
                                                                      ("Entities", n => n.Entities, (n, v) => n.Entities.Add(v), (n, v) => n.Entities.Remove(v), true),
                                                                  new ObjectDefinition<ModbusProcessingBlock, TimeSpan>("UpdateRate", n => n.UpdateRate, (n, v) => n.UpdateRate = v, true),
                                                                  new ObjectDefinition<ModbusProcessingBlock, Boolean>("RequestDataInBlock", n => n.RequestDataInBlock, (n, v) => n.RequestDataInBlock = v, true),
                                                                  new ObjectDefinition<ModbusProcessingBlock, String>("PointName", n => n._pointName, (n, s) => n._pointName = s, true)
                                                                  },
                                                                  (id) => new ModbusProcessingBlock(id),
                                                                  ProcessingBlock.PersistanceDefinition,
                                                                  null);

        /// <summary>
        /// Explicit IPoint implementation that forwards to the class's parameterless
        /// GetEntities&lt;TEntity&gt;.
        /// </summary>
        Dictionary<Guid, TEntity> IPoint.GetEntities<TEntity>() 
        {
            return GetEntities<TEntity>();
        }
    }
}
