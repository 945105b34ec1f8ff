namespace ch.AlraBex.Lantaria.Configuration.Modbus
{
    #region
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
    using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
    using ch.AlraBex.Lantaria.Common.Configuration.ImportExport;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
    using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
    using ch.AlraBex.Lantaria.Common.Configuration.Validation;
    using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
    using ch.AlraBex.Lantaria.Licensing;
    using ch.AlraBex.Lantaria.Model;
    using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
    using ch.AlraBex.Lantaria.Persistance;
    using ch.AlraBex.Lantaria.Persistance.Definitions;
    using ch.AlraBex.Lantaria.Properties;

    using ProtoBuf;
    #endregion

    /// <summary>
    ///     Modbus Processing Block
    /// </summary>
    [ProtoContract(AsReferenceDefault = true)]
    public class ModbusProcessingBlock
        : ProcessingBlock, ISinglePoint, IExportableProcessingBlock
    {
        /// <summary>
        ///     The associated mechinery node.
        /// </summary>
        [ProtoIgnore]
        private MachineryConfigurationNode _associatedMachineryNode;

        /// <summary>
        ///     The machinery point name.
        /// </summary>
        [ProtoMember(1)]
        private string _pointName;

        /// <summary>
        ///     The containing server instance.
        /// </summary>
        [ProtoIgnore]
        private ModbusServer _server;

        /// <summary>
        ///     The minimum update rate.
        /// </summary>
        private static readonly TimeSpan _minimumUpdateRate = TimeSpan.FromMilliseconds(100);

        /// <summary>
        ///     The persistence definition.
        /// </summary>
        public static readonly PersistedElementDefinition<ModbusProcessingBlock> PersistanceDefinition =
            new PersistedElementDefinition<ModbusProcessingBlock>(
                ModbusConfigurationNodeTypeProvider.ModbusProcessingBlock,
                new IPropertyDefinition<ModbusProcessingBlock>[]
                    {
                        new CollectionDefinition<ModbusProcessingBlock, ModbusDataEntity>(
                            "Entities",
                            s => s.Entities,
                            (s, v) => s.Entities.Add(v),
                            (s, v) => s.Entities.Remove(v),
                            true),
                        new ObjectDefinition<ModbusProcessingBlock, TimeSpan>(
                            "UpdateRate",
                            s => s.UpdateRate,
                            (s, v) => s.UpdateRate = v,
                            true),
                        new ObjectDefinition<ModbusProcessingBlock, bool>(
                            "RequestDataInBlock",
                            s => s.RequestDataInBlock,
                            (s, v) => s.RequestDataInBlock = v,
                            true),
                        new ObjectDefinition<ModbusProcessingBlock, string>(
                            "PointName",
                            s => s._pointName,
                            (s, v) => s._pointName = v,
                            true)
                    },
                id => new ModbusProcessingBlock(id),
                ProcessingBlock.PersistanceDefinition);

        /// <summary>
        ///     Default constructor to be used for deserialization only
        ///     and during cloning
        /// </summary>
        protected ModbusProcessingBlock()
        {
            Initialize();
        }

        /// <summary>
        ///     Constructor.
        /// </summary>
        /// <param name="idProvider">
        ///     The id Provider.
        /// </param>
        public ModbusProcessingBlock(IIdProvider idProvider)
            : base(idProvider)
        {
            Initialize();
        }

        /// <summary>
        ///     Constructor.
        /// </summary>
        /// <param name="id">
        ///     The id.
        /// </param>
        private ModbusProcessingBlock(Guid id)
            : base(id)
        {
            Initialize();
        }

        /// <summary>
        ///     Gets the element definition, which describes how to store the object
        /// </summary>
        public override IElementDefinition ElementDefinition
        {
            get
            {
                return PersistanceDefinition;
            }
        }

        /// <summary>
        ///     Gets the associated mechinery node.
        /// </summary>
        public MachineryConfigurationNode AssociatedMachineryNode
        {
            get
            {
                return this._associatedMachineryNode;
            }

            set
            {
                // The guard skips the work when the same node is assigned again, so the point is
                // neither removed nor re-added and the node's point list keeps its order.
                if (this._associatedMachineryNode != value)
                {
                    // Keeps both sides in step: the block leaves the old node's point list before
                    // joining the new one, and the Contains checks stop a second copy of the block
                    // from being added to a list.
                    if (this._associatedMachineryNode != null
                        && this._associatedMachineryNode.Points.Contains(this))
                    {
                        this._associatedMachineryNode.Points.Remove(this);
                    }

                    // The field is set before the new node is told, so code reached from
                    // Points.Add already sees this block tied to the new node.
                    this._associatedMachineryNode = value;

                    if (value != null && !value.Points.Contains(this))
                    {
                        value.Points.Add(this);
                    }
                }
            }
        }

        /// <summary>
        ///     Gets the check state. A node could be disabled or partially disabled.
        /// </summary>
        public override CheckState CheckState
        {
            get
            {
                if (this.IsDisabled)
                {
                    return CheckState.Unchecked;
                }

                // An empty entity collection counts as Checked, because zero enabled entities
                // equals zero entities.
                if (this.Entities.Count(e => !e.IsDisabled) == this.Entities.Count)
                {
                    return CheckState.Checked;
                }

                return CheckState.Partial;
            }
        }

        /// <summary>
        ///     Gets all the Modbus data-items from all the entities.
        /// </summary>
        [ProtoMember(2)]
        public ItemCollection<ModbusDataEntity> Entities
        {
            get
            {
                return this.GetValue<ItemCollection<ModbusDataEntity>>("Entities");
            }

            set
            {
                this.SetValue<ItemCollection<ModbusDataEntity>>(value, "Entities");
            }
        }

        IEnumerable<DataEntity> IExportableProcessingBlock.Entities
        {
            get
            {
                return this.Entities;
            }
        }

        /// <summary>
        ///     Gets the point type.
        /// </summary>
        PointType IPoint.PointType
        {
            get
            {
                return PointType.Vibration;
            }
        }

        /// <summary>
        ///     Gets or sets the point name.
        /// </summary>
        public string PointName
        {
            get
            {
                // A null or empty point name falls back to the block's Name, and that value is
                // then stored in the field, so later renames of the block no longer change the
                // point name.
                if (string.IsNullOrEmpty(this._pointName))
                {
                    this._pointName = this.Name;
                }

                return this._pointName;
            }

            set
            {
                this._pointName = value;
            }
        }

        /// <summary>
        ///     Gets a value indicating whether has angle.
        /// </summary>
        bool ISinglePoint.HasAngle
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        ///     Gets or sets the angle.
        /// </summary>
        AngleValue ISinglePoint.Angle
        {
            get
            {
                return null;
            }

            // The angle cannot be set because HasAngle is always false for this point type.
            set
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        ///     Gets or sets the containing server instance.
        /// </summary>
        public ModbusServer Server
        {
            get
            {
                return this._server;
            }

            internal set
            {
                this._server = value;
            }
        }

        /// <summary>
        ///     Gets or sets the update rate time.
        /// </summary>
        [ProtoMember(3)]
        public TimeSpan UpdateRate { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether to request data in block or not.
        /// </summary>
        [ProtoMember(4)]
        public bool RequestDataInBlock { get; set; }

        /// <summary>
        ///     Gets or sets the containing server instance.
        /// </summary>
        public override IConfigurationNode Parent
        {
            get
            {
                return this._server;
            }

            set
            {
                // The direct cast throws InvalidCastException when a parent of any type other than
                // ModbusServer is assigned; null is accepted and clears the server.
                this._server = (ModbusServer)value;
            }
        }

        /// <summary>
        ///     Gets the node type.
        /// </summary>
        protected override ConfigurationNodeType NodeType
        {
            get
            {
                return ModbusConfigurationNodeTypeProvider.ModbusProcessingBlock;
            }
        }

        /// <summary>
        ///     Gets machinery name.
        /// </summary>
        /// <param name="configurationView">
        ///     The configuration view.
        /// </param>
        /// <returns>
        ///     The <see cref="string" />.
        /// </returns>
        public override string GetName(ConfigurationView configurationView)
        {
            // Every view other than Hardware shows the machinery point name; only the Hardware
            // view shows the block's own name.
            if (!Equals(configurationView, ConfigurationView.Hardware))
            {
                return this.PointName;
            }

            return this.Name;
        }

        /// <summary>
        /// The is in view.
        /// </summary>
        /// <param name="view">
        /// The view.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        protected override bool IsInView(ConfigurationView view)
        {
            return Equals(view, ConfigurationView.Hardware);
        }

        /// <summary>
        /// The get views.
        /// </summary>
        /// <param name="views">
        /// The views.
        /// </param>
        public override void GetViews(List<ConfigurationView> views)
        {
            if (!views.Contains(ConfigurationView.Hardware))
            {
                views.Add(ConfigurationView.Hardware);
            }
        }

        /// <summary>
        /// Gets all the modbus data-items from all the entities.
        /// </summary>
        /// <typeparam name="TEntityType">
        /// The type of the entity type.
        /// </typeparam>
        /// <param name="entities">
        /// The entities.
        /// </param>
        public override void GetEntities<TEntityType>(Dictionary<Guid, TEntityType> entities)
        {
            foreach (var entity in this.Entities)
            {
                if (entity is TEntityType)
                {
                    // Dictionary.Add throws if the same entity id is already in the dictionary, so
                    // callers that collect entities across several blocks need ids that are
                    // unique.
                    entities.Add(entity.Id, entity as TEntityType);
                }
            }
        }

        /// <summary>
        /// The get entities.
        /// </summary>
        /// <typeparam name="TEntityType">
        /// The type of the entity type.
        /// </typeparam>
        /// <returns>
        /// The <see cref="IEnumerable{T}"/>.
        /// </returns>
        Dictionary<Guid, TEntityType> IPoint.GetEntities<TEntityType>()
        {
            return this.GetEntities<TEntityType>();
        }

        /// <summary>
        /// The can be associated.
        /// </summary>
        /// <param name="configurationNode">The configuration node.</param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        bool IPoint.CanBeAssociated(MachineryConfigurationNode configurationNode)
        {
            return true;
        }

        /// <summary>
        /// Indicates if the object should be used in the specific configuration;
        /// The object might implicitly exists,
        /// i.e. that by creating an object A, and automatically obejct B is created. Object A then take B into its reference, but does not know that B belongs to the configuration.
        /// </summary>
        /// <param name="devices">
        /// The device.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            return new List<DeviceType>(devices).Contains(ModbusGlobalProvider.DeviceType);
        }

        /// <summary>
        /// Remove a reference.
        /// </summary>
        /// <param name="objToRemove"> The reference.</param>
        /// <param name="modifiedObjects">
        /// The modified objects.
        /// </param>
        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            bool isModified = false;
            ModbusDataEntity dataEntity = objToRemove as ModbusDataEntity;
            // The entity is removed only when this block's collection holds its id; entities of
            // other blocks leave this block unchanged.
            if (dataEntity != null && this.Entities.Contains(objToRemove.Id))
            {
                this.Entities.Remove(dataEntity);
                isModified = true;
            }

            if (objToRemove is MachineryConfigurationNode && this.AssociatedMachineryNode != null)
            {
                // Setting the property to null also takes this block out of the removed node's
                // point list.
                if (objToRemove.Id.Equals(this.AssociatedMachineryNode.Id))
                {
                    this.AssociatedMachineryNode = null;
                    isModified = true;
                }
            }

            // The block is listed in modifiedObjects at most once, even when both an entity and
            // the machinery node were removed.
            if (isModified && !modifiedObjects.Contains(this))
            {
                modifiedObjects.Add(this);
            }

            base.RemoveReference(objToRemove, modifiedObjects);
        }

        /// <summary>
        /// Validate the node.
        /// </summary>
        /// <param name="results">
        /// The results.
        /// </param>
        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);
            PointValidationHelper.Validate(this, results);
            // Names are compared only against the other blocks of the same server, and only active
            // blocks are taken into account.
            this.ValidateProperty(
                s => s.Name, 
                ValidationResultLevel.ActivationError, 
                ModbusValidationResultMessageProvider.ProcessingNameNotUnique, 
                "NameNotUnique", 
                new UniqueValidator<ModbusProcessingBlock, string>(
                    pb => pb.Server != null ? pb.Server.ProcessingBlocks.Where(p => p != this) : Enumerable.Empty<ModbusProcessingBlock>(), pb => pb.IsActive), 
                results);

            // Verify the entity number comparing to the license
            this.ValidateProperty(
                p => p.Entities, 
                ValidationResultLevel.Warning, 
                ModbusValidationResultMessageProvider.TooManyClientTagsComparingToLicense, 
                "NumberOfEntitiesNotZero",
                new CountValidator<ModbusProcessingBlock, ModbusDataEntity>(
                    ComparisonOperator.LessThanOrEqualTo, 
                    LicenseManager.TryGetInformation(ModbusProductInfoParser.Instance, 1, out int number) ? number : default(int)),
                results); // Number of MODBUS tags OK comparing to the license

            // Active entities verification
            List<IConfigurationNode> parents = new List<IConfigurationNode>();
            // The active-entity check runs only when both this block and its server are active, so
            // disabled parts of the tree give no warning about having no entities.
            this.GetParents(parents);
            ModbusServer server = parents.FirstOrDefault(x => x is ModbusServer) as ModbusServer;
            // The server is looked up among the parents, so with no server set the check is
            // skipped.
            if (server != null && server.IsActive && this.IsActive)
            {
                this.ValidateProperty(
                    p => p.Entities, 
                    ValidationResultLevel.Warning, 
                    ModbusValidationResultMessageProvider.NumberOfEntitiesNotZero, 
                    "NumberOfEntitiesNotZero", 
                    new CountValidator<ModbusProcessingBlock, ModbusDataEntity>(
                        ComparisonOperator.GreaterThan, 
                        0, 
                        e => e.IsActive), 
                    results); // At least one active MODBUS tag
            }

            // Update rate verification
            this.ValidateProperty(
                p => p.UpdateRate,
                ValidationResultLevel.Warning,
                ModbusValidationResultMessageProvider.UpdateRateOutOfRange,
                "UpdateRateOutOfRange",
                new ComparisonValidator<ModbusProcessingBlock, TimeSpan>(
                    ComparisonOperator.GreaterThanOrEqualTo,
                    _minimumUpdateRate),
                results); // Update rate OK
        }

        /// <summary>
        /// The get children.
        /// </summary>
        /// <param name="children">
        /// The children.
        /// </param>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            children.AddRange(this.Entities);
        }

        /// <summary>
        /// The get parents.
        /// </summary>
        /// <param name="parents">
        /// The parents.
        /// </param>
        protected override void GetParents(List<IConfigurationNode> parents)
        {
            // The server is added after the base parents, even when it is null.
            base.GetParents(parents);

            // server
            parents.Add(this._server);
        }

        /// <summary>
        /// The copy from.
        /// </summary>
        /// <param name="sourceNode">
        /// The source node.
        /// </param>
        /// <param name="cloneManager">
        /// The clone Manager.
        /// </param>
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            // The point name is cleared so the clone takes its point name from its own Name on
            // first read and does not copy the source's.
            this._pointName = null;

            // nothing to clone about the parent/server

            // copy
            if (sourceNode is ModbusProcessingBlock processingBlock)
            {
                this.UpdateRate = processingBlock.UpdateRate;
                this.RequestDataInBlock = processingBlock.RequestDataInBlock;
                foreach (var entity in processingBlock.Entities)
                {
                    // Entities go through the clone manager rather than being shared, so the copy
                    // owns its own entity instances.
                    this.Entities.Add(cloneManager.GetClone(entity));
                }
            }
        }

        /// <summary>
        /// The initialize.
        /// </summary>
        private void Initialize()
        {
            // Every constructor calls this, including the one used for deserialization, so
            // deserialized blocks start from these defaults before stored values overwrite them.
            this.Entities = new ItemCollection<ModbusDataEntity>();
            // One second is well above the 100 ms minimum that validation checks.
            this.UpdateRate = TimeSpan.FromSeconds(1); // one second by default
            this.SetStateEntities();
        }

        /// <summary>
        /// The set state entities.
        /// </summary>
        private void SetStateEntities()
        {
            // The alarm state collects the active alarm states of all entities and reads them each
            // time it is asked, so entities added later are included; null entity collections and
            // null state lists are guarded.
            this.AddStateEntity(
                new LantariaStateEntity(
                    StatesDefinitionProvider.AlarmState.Definition, 
                    this, 
                    () => this.Entities?.SelectMany(e => e.StateEntities?.Where(s => s.DefinitionId.Equals(StatesDefinitionProvider.AlarmState.Definition.Id) && s.IsEntityActive)).ToArray()));
        }
    }
}
