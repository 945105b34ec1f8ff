/*
 * Holds the configuration for one CSV gateway processing block: a collection of CSV data entities
 * that also acts as a single measurement point, which can be linked to a machinery node and
 * exported. A static persistence definition stores the entity collection and the stored point
 * name, and its factory builds instances through the private Guid constructor. The block appears
 * only in the hardware view, reports its gateway as parent and its entities as children, and keeps
 * its link with the machinery node's point list two-way. Validation, copying, alarm lookup and
 * reference removal all work on the same Entities collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.ImportExport;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.CsvGateway.Configuration
{
    public partial class CsvGatewayProcessingBlock : ProcessingBlock, ISinglePoint, IExportableProcessingBlock
    {
        /// <summary>
        /// Backing field for AssociatedMachineryNode; it should change only through that setter so
        /// the node's Points list stays in step.
        /// </summary>
        private MachineryConfigurationNode _associatedMachineryNode;
        /// <summary>
        /// Stored point name; null or empty makes the next PointName read fall back to Name.
        /// </summary>
        private string _pointName;

        /// <summary>
        /// Persists Entities through add and remove delegates and writes _pointName directly,
        /// bypassing the PointName getter; inherited properties come from the chained
        /// ProcessingBlock definition.
        /// </summary>
        public static readonly PersistedElementDefinition<CsvGatewayProcessingBlock> PersistanceDefinition =
            new PersistedElementDefinition<CsvGatewayProcessingBlock>(
                "PersistedCsvGatewayProcessingBlock",
                new IPropertyDefinition<CsvGatewayProcessingBlock>[]
                {
                    new CollectionDefinition<CsvGatewayProcessingBlock, CsvGatewayDataEntity>(
                                 "Entities",
                                 n => n.Entities,
                                 (n, entity) => n.Entities.Add(entity),
                                 (n, v) => n.Entities.Remove(v), true),
                    new ObjectDefinition<CsvGatewayProcessingBlock, string>("OwnPointName",
                                                                            processingBlock =>
                                                                            processingBlock._pointName,
                                                                            (processingBlock, s) =>
                                                                            processingBlock._pointName = s,
                                                                            true),
                },
                id => new CsvGatewayProcessingBlock(id), ProcessingBlock.PersistanceDefinition);

        protected override ConfigurationNodeType NodeType
        {
            get { return CsvGatewayConfigurationNodeTypeProvider.CsvGatewayProcessingBlock; }
        }

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        [DependsOnProperty("Parent")]
        public CsvGateway CsvGateway
        {
            get { return GetValue<CsvGateway>("CsvGateway"); }
        }

        /// <summary>
        /// A disabled block is NotChecked. Otherwise, if every entity is enabled it is Checked; an
        /// empty collection also counts as Checked, because All is true on no items. For example,
        /// three entities with one disabled give PartCheck.
        /// </summary>
        public override CheckState CheckState
        {
            get
            {
                if (IsDisabled)
                {
                    return CheckState.NotChecked;
                }

                if (Entities.All(e => !e.IsDisabled))
                {
                    return CheckState.Checked;
                }

                return CheckState.PartCheck;
            }
        }

        public ItemCollection<CsvGatewayDataEntity> Entities
        {
            get { return GetValue<ItemCollection<CsvGatewayDataEntity>>("Entities"); }
            set { SetValue(value, "Entities"); }
        }

        IEnumerable<DataEntity> IExportableProcessingBlock.Entities
        {
            get { return Entities; }
        }

        PointType IPoint.PointType
        {
            get { return PointType.SinglePoint; }
        }

        /// <summary>
        /// The first read with no stored name copies Name into _pointName, so later changes to Name
        /// no longer change PointName.
        /// </summary>
        public string PointName
        {
            get
            {
                if (string.IsNullOrEmpty(_pointName))
                {
                    _pointName = Name;
                }

                return _pointName;
            }
            set { _pointName = value; }
        }

        bool ISinglePoint.HasAngle
        {
            get { return false; }
        }

        /// <summary>
        /// There is never an angle: reads give null and writes throw, and HasAngle reports false.
        /// </summary>
        AngleValue ISinglePoint.Angle
        {
            get { return null; }
            set { throw new InvalidOperationException(); }
        }

        public MachineryConfigurationNode AssociatedMachineryNode
        {
            get { return _associatedMachineryNode; }
            set
            {
                // Assigning the node already held does nothing. Otherwise the block leaves the old
                // node's Points, then joins the new one's; the Contains checks prevent double
                // entries.
                if (!ReferenceEquals(_associatedMachineryNode, value))
                {
                    if (_associatedMachineryNode != null && _associatedMachineryNode.Points.Contains(this))
                    {
                        _associatedMachineryNode.Points.Remove(this);
                    }

                    _associatedMachineryNode = value;

                    if (value != null && !value.Points.Contains(this))
                    {
                        value.Points.Add(this);
                    }
                }
            }
        }

        /// <summary>
        /// New blocks start with an empty entity collection and one alarm state entity.
        /// </summary>
        public CsvGatewayProcessingBlock()
        {
            Initialize();
            CreateStateEntities();
        }

        /// <summary>
        /// Used by the persistence factory; unlike the public constructor, it adds no alarm state
        /// entity.
        /// </summary>
        private CsvGatewayProcessingBlock(Guid id) : base(id)
        {
            Initialize();
        }

        public override void GetViews(List<ConfigurationView> views)
        {
            // Adds the hardware view at most once.
            if (!views.Contains(ConfigurationView.Hardware))
            {
                views.Add(ConfigurationView.Hardware);
            }
        }

        public IEnumerable<ILantariaEntity> GetAlarmSourceEntities()
        {
            // Returns one alarm state entity per data entity, looked up by the AlarmState
            // definition id, in entity order.
            return Entities.Select(e => e.GetStateEntity(StatesDefinitionProvider.AlarmState.Definition.Id))
                .ToList();
        }

        public IEnumerable<IAlarm> GetSourceAlarms()
        {
            // Gathers the alarms of every IStaticDataEntity in the dictionary returned by the base
            // GetEntities, flattened into one list.
            var alarmList = base.GetEntities<IStaticDataEntity>().Values.SelectMany<IStaticDataEntity, IAlarm>(e => e.Alarms);

            return alarmList.ToList();
        }

        public override string GetName(ConfigurationView configurationView)
        {
            // The hardware view shows the block's Name; every other view shows PointName.
            if (!Equals(configurationView, ConfigurationView.Hardware))
            {
                return PointName;
            }

            return Name;
        }

        Dictionary<Guid, TEntity> IPoint.GetEntities<TEntity>()
        {
            return base.GetEntities<TEntity>();
        }

        public override void GetEntities<TEntityType>(Dictionary<Guid, TEntityType> entities)
        {
            // Adds each entity of the requested type keyed by its Id; Dictionary.Add throws if
            // that Id is already present.
            Entities.OfType<TEntityType>().ForEach(e => entities.Add(e.Id, e));
        }

        /// <summary>
        /// Handles two cases: a contained CSV data entity, which is removed from Entities, and the
        /// associated machinery node, which is cleared. Either case adds this block to
        /// modifiedObjects once. The base call runs in every case.
        /// </summary>
        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            var modified = false;
            var entity = objToRemove as CsvGatewayDataEntity;
            if (entity != null)
            {
                // The check is by Id.
                if (Entities.Contains(objToRemove.Id))
                {
                    Entities.Remove(entity);

                    modified = true;
                }
            }

            if (objToRemove is MachineryConfigurationNode)
            {
                if (AssociatedMachineryNode != null &&
                    objToRemove.Id.Equals(AssociatedMachineryNode.Id))
                {
                    // Going through the setter also removes this block from the node's Points.
                    AssociatedMachineryNode = null;
                    modified = true;
                }
            }

            if (modified)
            {
                if (!modifiedObjects.Contains(this))
                {
                    modifiedObjects.Add(this);
                }
            }

            base.RemoveReference(objToRemove, modifiedObjects);
        }

        bool IPoint.CanBeAssociated(MachineryConfigurationNode configurationNode)
        {
            // Any machinery node is accepted.
            return true;
        }

        protected override bool IsInView(ConfigurationView view)
        {
            return Equals(view, ConfigurationView.Hardware);
        }

        protected override void GetChildren(List<IConfigurationNode> children)
        {
            base.GetChildren(children);

            // Entities follow whatever children the base adds.
            children.AddRange(Entities);
        }

        protected override void GetParents(List<IConfigurationNode> parents)
        {
            base.GetParents(parents);

            // The owning gateway is added after the base parents.
            parents.Add(CsvGateway);
        }

        protected override void CopyFrom(ConfigurationNode sourceNode, Lantaria.Common.Configuration.CloneManager.ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            // Clearing the name makes the copy's PointName fall back to its own Name on first read
            // instead of keeping the source's.
            _pointName = null;

            var source = sourceNode as CsvGatewayProcessingBlock;

            if (source != null)
            {
                foreach (var entity in source.Entities)
                {
                    // Each source entity is cloned through the clone manager and appended to this
                    // block's existing collection.
                    Entities.Add(cloneManager.GetClone(entity));
                }
            }
        }

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            // Base checks still run on a disabled block; only the block's own checks are skipped.
            if (IsDisabled)
            {
                return;
            }

            PointValidationHelper.Validate(this, results);

            // Raises an activation error unless the number of entities that are not locally
            // disabled is greater than zero.
            ConfigurationValidable.ValidateProperty<CsvGatewayProcessingBlock, IEnumerable<CsvGatewayDataEntity>>(this, pb => pb.Entities, ValidationResultLevel.ActivationError, CsvGatewayValidationResultMessageProvider.ProcessingBlockHasNoDataEntities, StringTable.Get(8590),
                             new CountValidator<CsvGatewayProcessingBlock, CsvGatewayDataEntity>(ComparisonOperator.Greater, 0, CountValidator<CsvGatewayDataEntity>.IsNotLocalyDisabled), results);

            // Warns when two entities share a name, for example two entities both named "Temp".
            ConfigurationValidable.ValidateProperty<CsvGatewayProcessingBlock, IEnumerable<string>>(this,
                pb => pb.Entities.Select(e => e.Name),
                ValidationResultLevel.Warning,
                CsvGatewayValidationResultMessageProvider.ProcessingBlockContainsDuplicateDataEntity, StringTable.Get(8590),
                new UniqueSequenceValidator<CsvGatewayProcessingBlock, string>(), results);
        }

        private void Initialize()
        {
            // Both constructors call this so Entities is never null.
            Entities = new ItemCollection<CsvGatewayDataEntity>();
        }

        private void CreateStateEntities()
        {
            // Adds the alarm state entity that GetAlarmSourceEntities-style lookups by the
            // AlarmState definition rely on for the block.
            StateEntities.Add(new LantariaAlarmStateEntity());
        }
    }
}
