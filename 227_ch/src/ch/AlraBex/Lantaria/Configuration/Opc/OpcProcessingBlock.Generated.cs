/*
 * Defines the configuration node for an OPC processing block: a set of OPC tags (data entities)
 * read from an OPC device, with an update rate and a read mode, that can also act as a single
 * machinery point. The static persistence definition describes how the block's tags, rate, read
 * mode and point name are stored, and it rebuilds blocks through the id constructor. The tag
 * collection drives the check state, the child list, entity lookup, alarm collection and the
 * validation rules on tag count. Setting the associated machinery node keeps that node's point
 * list in step through the value-change hook.
 */
namespace ch.AlraBex.Lantaria.Configuration.Opc
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.Opc;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
    using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
    using ch.AlraBex.Lantaria.Common.Configuration.Validation;
    using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
    using ch.AlraBex.Lantaria.Configuration.Opc.Validation;
    using ch.AlraBex.Lantaria.Localization.Packages.Opc;
    using ch.AlraBex.Lantaria.Model;
    using ch.AlraBex.Lantaria.ObjectDefinition;
    using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
    using ch.AlraBex.Lantaria.Persistance.Definitions;

    [UniqueValidationClassAttribute("Device", nameof(OpcProcessingBlock.Name), "66E48ACC-B51F-4E5A-B109-F7D6A8FE39F1",
        Level = ValidationResultLevel.SavingError)]
    public class OpcProcessingBlock : Common.Configuration.Hardware.ProcessingBlock,
        Common.Configuration.Machinery.ISinglePoint,
        Common.Configuration.Machinery.IPoint,
        Common.Configuration.Hardware.IPointProcessingBlock,
        Common.Configuration.ImportExport.IExportableProcessingBlock,
        Common.Configuration.Slots.IConfigurationNodeSlotElement,
        Common.Configuration.StateEntitiesOwner.IAlarmStateEntityOwner
    {
        private string _pointName;

        /// <summary>
        /// Upper bound of 100 ms for the update-rate comparison rule in GetValidationRules.
        /// </summary>
        private static readonly TimeSpan _maxUpdateRate = TimeSpan.FromMilliseconds(100);

        /// <summary>
        /// Step of 100 ms that the update rate must be a whole multiple of; the modulo rule in
        /// GetValidationRules compares tick counts against it.
        /// </summary>
        private static readonly TimeSpan _updateRateBase = TimeSpan.FromMilliseconds(100);

        /// <summary>
        /// Stores four properties on top of the base processing block definition: the tag
        /// collection, the update rate, the read mode and the raw _pointName field. Because the
        /// field is stored rather than PointName, an unset point name is saved as null instead of
        /// being replaced by Name. Loaded blocks are created through the private id constructor,
        /// which does not add the alarm state entity.
        /// </summary>
        public static readonly PersistedElementDefinition<OpcProcessingBlock> PersistanceDefinition =
            new PersistedElementDefinition<OpcProcessingBlock>(
                "C9FD08EB-7741-4f24-B02A-5C9A386C5040",
                new IPropertyDefinition<OpcProcessingBlock>[]
                {
                    new CollectionDefinition<OpcProcessingBlock, OpcDataEntity>("21144E5D-46D6-4340-A00A-67AAF575C15F",
                        n => n.Entities,
                        (n, v) => n.Entities.Add(v),
                        (n, v) => n.Entities.Remove(v), true),

                    new ObjectDefinition<OpcProcessingBlock, TimeSpan>("B1BFCFE8-228F-4ad2-B100-B966DD55C711",
                        n => n.SynchronousUpdateRate,
                        (n, s) => n.SynchronousUpdateRate = s, true),

                    new ObjectDefinition<OpcProcessingBlock, OpcReadMode>("F5C68B07-9F42-40f1-8EEA-C60F6EEFFAEC",
                        pb => pb.ReadMode,
                        (pb, rm) =>
                            pb.ReadMode = rm, true),
                    new ObjectDefinition<OpcProcessingBlock, string>("1788ab92-36cc-4A94-91fa-8f34789b0bfa",
                        n => n._pointName,
                        (n, s) => n._pointName = s, true)

                }, (id) => new OpcProcessingBlock(id),
                Common.Configuration.Hardware.ProcessingBlock.PersistanceDefinition);

        public static readonly OpcProcessingBlockDescriptor Descriptor =
            new OpcProcessingBlockDescriptor(OpcConfigurationNodeTypeProvider.OpcProcessingBlock.Name,
                                             null,
                                             null,
                                             OpcConfigurationNodeTypeProvider.OpcProcessingBlock);


        protected override ConfigurationNodeType NodeType => Descriptor.ProcessingBlockNodeType;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public override CheckState CheckState
        {
            // A disabled block reports NotChecked whatever its tags are. Otherwise it reports
            // Checked when no tag is disabled, which includes an empty collection because All
            // returns true for no elements, and PartCheck as soon as one tag is disabled.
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
                else
                {
                    return CheckState.PartCheck;
                }
            }
        }

        [DependsOnProperty(nameof(Parent))]
        public OpcDevice Device => Slot.Parent as OpcDevice;

        /// <summary>
        /// At least one tag is required for saving, and the tag count is also checked against the
        /// license limit.
        /// </summary>
        [CountValidationAttribute(LogicalOperation.More, 0, "81C1C305-E8DA-439D-AFC7-7275C3274B5C",
            ValidationResultLevel.SavingError)]
        [LicenseClientTagCountValidation("D9F38958-0AF4-46c0-B3C1-4DAD34150698")]
        [LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Opc.Opc), nameof(ch.AlraBex.Lantaria.Localization.Packages.Opc.Opc.Tags))]
        public ItemCollection<OpcDataEntity> Entities
        {
            get => GetValue<ItemCollection<OpcDataEntity>>(nameof(Entities));
            set => SetValue(value, nameof(Entities));
        }

        IEnumerable<Common.Configuration.DataEntities.DataEntity> Common.Configuration.ImportExport.IExportableProcessingBlock.Entities => Entities;

        /// <summary>
        /// Both attributes use the same 100 ms figure as _maxUpdateRate and _updateRateBase.
        /// </summary>
        [UpdateRateValidation("A0C59DD8-AA23-404D-BE93-DEE8A7C95B9D", "00:00:00.100", Level = ValidationResultLevel.Warning)]
        [TimeSpanMultipleOfValidation("00:00:00.100", ValidationResultLevel.Warning)]
        [LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Opc.Opc), nameof(ch.AlraBex.Lantaria.Localization.Packages.Opc.Opc.UpdateRate))]
        public TimeSpan SynchronousUpdateRate
        {
            get => GetValue<TimeSpan>(nameof(SynchronousUpdateRate));
            set => SetValue(value, nameof(SynchronousUpdateRate));
        }

        [LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Opc.Opc), nameof(ch.AlraBex.Lantaria.Localization.Packages.Opc.Opc.ReadMode))]
        public OpcReadMode ReadMode
        {
            get => GetValue<OpcReadMode>(nameof(ReadMode));
            set => SetValue(value, nameof(ReadMode));
        }

        [DependsOnProperty(nameof(Parent))]
        public Common.Configuration.Slots.ISlot Slot => GetValue<Common.Configuration.Slots.ISlot>(nameof(Slot));
        public bool CanRemove => true;

        public override Common.Configuration.Hardware.Descriptor.ProcessingBlockDescriptor ProcessingBlockDescriptor => Descriptor;

        Common.Configuration.Machinery.PointType Common.Configuration.Machinery.IPoint.PointType => Common.Configuration.Machinery.PointType.SinglePoint;

        public string PointName
        {
            // When no point name has been set, the current Name is written into the field and
            // cached. A later rename of the block therefore does not change an already cached
            // point name.
            get
            {
                if (string.IsNullOrEmpty(_pointName))
                {
                    _pointName = this.Name;
                }

                return _pointName;
            }
            set => _pointName = value;
        }

        /// <summary>
        /// The block is a point without an angle: HasAngle is false, Angle reads as null and
        /// setting it throws.
        /// </summary>
        bool Common.Configuration.Machinery.ISinglePoint.HasAngle
        {
            get { return false; }
        }
        AngleValue Common.Configuration.Machinery.ISinglePoint.Angle
        {
            get { return null; }
            set { throw new InvalidOperationException(); }
        }

        public Common.Configuration.Machinery.MachineryConfigurationNode AssociatedMachineryNode
        {
            get => GetValue<Common.Configuration.Machinery.MachineryConfigurationNode>(nameof(AssociatedMachineryNode));
            set => SetValue(value, nameof(AssociatedMachineryNode));
        }

        /// <summary>
        /// A new block gets default values and its own alarm state entity. The id constructor below
        /// sets only the defaults.
        /// </summary>
        public OpcProcessingBlock()
        {
            Initialize();
            CreateStateEntities();
        }

        private OpcProcessingBlock(Guid id)
            : base(id)
        {
            Initialize();
        }

        public override void GetViews(List<ConfigurationView> views)
        {
            // Hardware is added only when it is missing, so calling this repeatedly leaves a
            // single entry.
            if (!views.Contains(ConfigurationView.Hardware))
            {
                views.Add(ConfigurationView.Hardware);
            }
        }

        public IEnumerable<Common.Configuration.Items.ILantariaEntity> GetAlarmSourceEntities()
        {
            // Only tags that own state entities take part. The alarm state entity of each such tag
            // is returned, and ToList evaluates the query at once rather than on each enumeration.
            return Entities.OfType<Common.Configuration.StateEntitiesOwner.IAlarmStateEntityOwner>()
                    .Select(e => e.GetStateEntity(StatesDefinitionProvider.AlarmState.Definition.Id)).ToList();
        }

        public IEnumerable<Common.Configuration.Alarms.IAlarm> GetSourceAlarms()
        {
            return Entities.SelectMany(e => e.Alarms).ToList();
        }

        public override string GetName(ConfigurationView configurationView)
        {
            // Outside the hardware view the block is shown under its point name; in the hardware
            // view it is shown under Name.
            if (!Equals(configurationView, ConfigurationView.Hardware))
            {
                return this.PointName;
            }

            return this.Name;
        }

        public override void GetEntities<TEntityType>(Dictionary<Guid, TEntityType> entities)
        {
            // Dictionary.Add throws ArgumentException if an entity's Id is already present in the
            // dictionary passed in.
            Entities.OfType<TEntityType>().ForEach(e => entities.Add(e.Id, e));
        }

        public override void RemoveReference(ConfigurationNode objToRemove,
            List<ConfigurationNode> modifiedObjects)
        {
            // The block is added to modifiedObjects only when one of its own references was
            // actually cleared, and at most once. The base call always runs, so inherited
            // references are handled as well.
            bool needToSetModified = false;

            // A removed tag is dropped only if it belongs to this block's collection.
            if (objToRemove is OpcDataEntity entity)
            {
                if (Entities.Contains(objToRemove.Id))
                {
                    Entities.Remove(entity);
                    needToSetModified = true;
                }
            }
            else if (objToRemove is Common.Configuration.Machinery.MachineryConfigurationNode)
            {
                // Clearing AssociatedMachineryNode goes through the setter, so
                // HandleAfterNewValueSet also removes this block from that node's Points.
                if (this.AssociatedMachineryNode != null)
                {
                    if (objToRemove.Id.Equals(this.AssociatedMachineryNode.Id))
                    {
                        AssociatedMachineryNode = null;
                        needToSetModified = true;
                    }
                }
            }

            if (needToSetModified && !modifiedObjects.Contains(this))
            {
                modifiedObjects.Add(this);
            }

            base.RemoveReference(objToRemove, modifiedObjects);
        }

        bool Common.Configuration.Machinery.IPoint.CanBeAssociated(Common.Configuration.Machinery.MachineryConfigurationNode configurationNode)
        {
            return true;
        }

        public override string GetDefaultName()
        {
            // Falls back to the slot's name when the slot is a configuration node; otherwise null.
            return (Slot as IConfigurationNode)?.Name;
        }

        protected override bool IsInView(ConfigurationView view)
        {
            return Equals(view, ConfigurationView.Hardware);
        }

        protected override void GetChildren(List<IConfigurationNode> children)
        {
            base.GetChildren(children);
            // Tags are listed after the children supplied by the base class.
            children.AddRange(Entities);
        }

        protected override void GetParents(List<IConfigurationNode> parents)
        {
            base.GetParents(parents);
            parents.Add(Device);
        }

        protected override void CopyFrom(ConfigurationNode sourceNode, Common.Configuration.CloneManager.ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            // Resetting the field lets the copy derive its point name from its own Name on first
            // read instead of taking the source's point name. AssociatedMachineryNode is not
            // copied here.
            _pointName = null;

            var sourceOpcProcessigBlock = sourceNode as OpcProcessingBlock;
            if (sourceOpcProcessigBlock != null)
            {
                SynchronousUpdateRate = sourceOpcProcessigBlock.SynchronousUpdateRate;
                ReadMode = sourceOpcProcessigBlock.ReadMode;

                foreach (var entity in sourceOpcProcessigBlock.Entities)
                {
                    // Each tag is added as the object that cloneManager.GetClone returns for the
                    // source tag, not as the source tag itself.
                    Entities.Add(cloneManager.GetClone(entity));
                }
            }
        }


        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            Common.Configuration.Validation.PointValidationHelper.Validate(this, results);
        }

        public override ValidationRuleSet GetValidationRules()
        {
            ValidationRuleSet baseRuleSet = base.GetValidationRules();

            // The first two rules check that the tag count is not zero and is no higher than the
            // licensed client tag count. The last two rules check the update rate against 100 ms.
            // For example, 1 s is 10,000,000 ticks and 100 ms is 1,000,000 ticks, so the remainder
            // is 0 and the multiple rule passes; 250 ms is 2,500,000 ticks, which leaves 500,000
            // and raises the warning.
            var rules = new List<IValidationRule>
            {
                new ValueComparisonValidationRule<OpcProcessingBlock>(ValidationResultLevel.SavingError,
                                                                      p => p.Entities.Count,
                                                                      p => 0,
                    ValueComparisonType.NotEquals,
                    _ => Opc.NumberOfTagsGreaterThanZero),

                new ValueComparisonValidationRule<OpcProcessingBlock>(ValidationResultLevel.Warning,
                    p => p.Entities.Count,
                    p => ch.AlraBex.Lantaria.Configuration.Opc.Validation.LicenseClientTagCountValidator.GetAllowedClientTagCount(),
                    ValueComparisonType.LessOrEquals,
                    _ => Opc.NumberOfTagsExceedLicenseCount),

                new ValueComparisonValidationRule<OpcProcessingBlock>(ValidationResultLevel.Warning,
                    p => p.SynchronousUpdateRate,
                    p => _maxUpdateRate,
                    ValueComparisonType.Greater,
                    _ => Opc.UpdateRateGreaterOrEqualTo100Ms),

                new GenericRule<OpcProcessingBlock, TimeSpan>(ValidationResultLevel.Warning,
                    _ => Opc.UpdateRateMultipleOf100Ms,
                    p => p.SynchronousUpdateRate,
                    (_, updateRate) => updateRate.Ticks % _updateRateBase.Ticks == 0)
            };


            // Chains these rules onto the base rule set for this runtime type.
            return new ValidationRuleSet(GetType(), rules, baseRuleSet);
        }


        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

            // Moving the association takes the block out of the old node's Points and puts it into
            // the new node's Points. A null on either side is skipped.
            if (propertyName == nameof(AssociatedMachineryNode))
            {
                this.RemovePoints(previousValue as Common.Configuration.Machinery.MachineryConfigurationNode);
                this.AddPoints(newValue as Common.Configuration.Machinery.MachineryConfigurationNode);
            }
        }

        private void Initialize()
        {
            // Defaults are an empty tag collection, a 1 s update rate, which passes both 100 ms
            // rules, and device reads.
            Entities = new ItemCollection<OpcDataEntity>();
            SynchronousUpdateRate = TimeSpan.FromSeconds(1);
            ReadMode = OpcReadMode.DeviceRead;
        }

        private void CreateStateEntities()
        {
            this.StateEntities.Add(new LantariaAlarmStateEntity());
        }

        private void RemovePoints(Common.Configuration.Machinery.MachineryConfigurationNode previousMachineryConfigurationNode)
        {
            // The Contains checks keep this method and AddPoints from removing a block that is
            // absent or adding it twice.
            if (previousMachineryConfigurationNode != null &&
                previousMachineryConfigurationNode.Points.Contains(this))
            {
                previousMachineryConfigurationNode.Points.Remove(this);
            }
        }

        private void AddPoints(Common.Configuration.Machinery.MachineryConfigurationNode newMachineryConfigurationNode)
        {
            if (newMachineryConfigurationNode != null &&
                !newMachineryConfigurationNode.Points.Contains(this))
            {
                newMachineryConfigurationNode.Points.Add(this);
            }
        }

        Dictionary<Guid, TEntity> Common.Configuration.Machinery.IPoint.GetEntities<TEntity>()
        {
            // Delegates the explicit IPoint member to the class's parameterless
            // GetEntities<TEntity> overload.
            return this.GetEntities<TEntity>();
        }
    }
}
