/*
 * Models the processing blocks of a device configuration: fixed band-filter limits, a device-level
 * block that owns a set of scalar data entities, a block tied to one channel, and a dual block
 * built from two single-channel blocks. The device-level block keeps its entities in two places
 * that must stay in step: a dictionary keyed by resource id, and an observable aggregation exposed
 * through IDataEntityOwner. SetDataEntity and InitializeDataEntities update both and set each
 * entity's Parent. Subclasses supply resource ids, physical quantities and display ranges through
 * abstract members. The dual block raises SinglePointsChanged after one named property is set, and
 * lists the blocks of its X and Y slots as its single points.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
    /// <summary>
    /// Fixed band-filter limits: three high-pass cutoffs to choose from, and an inclusive range for
    /// the low-pass cutoff.
    /// </summary>
    public static class XmxBandFiltering
    {
        public static readonly PhysicalValue[] MonitoringHighPassCutoffFrequencyAvailableValues = new PhysicalValue[]
        {
            new PhysicalValue(1f,SystemUnitsProvider.Units.Hertz, true), 
            new PhysicalValue(3f,SystemUnitsProvider.Units.Hertz, true), 
            new PhysicalValue(10f,SystemUnitsProvider.Units.Hertz, true), 
        };
        /// <summary>
        /// The two low-pass bounds use different units, kilohertz for the maximum and hertz for the
        /// minimum.
        /// </summary>
        public static readonly PhysicalValue MaxInclusiveLowPassCutOffFrequency = new PhysicalValue(38.14697f, SystemUnitsProvider.Units.Kilohertz, true);
        public static readonly PhysicalValue MinInclusiveLowPassCutOffFrequency = new PhysicalValue(6.25f, SystemUnitsProvider.Units.Hertz, true);
    }

    /// <summary>
    /// Represents an XmxDeviceProcessingBlock.
    /// </summary>
    public abstract class XmxDeviceProcessingBlock : XmxSingleProcessingBlock, IXmxStaticDataEntityOwner
    {
        #region Fields

        /// <summary>
        /// Cache for Name, filled on the first read.
        /// </summary>
        private string _name;

        /// <summary>
        /// Keyed by the resource id passed to InitializeDataEntities or SetDataEntity, not by the
        /// entity's own Id. SetDataEntity may store a null value here.
        /// </summary>
        private readonly Dictionary<Guid, XmxDeviceScalarDataEntity> _dataEntities;

        /// <summary>
        /// Mirrors the values of _dataEntities for IDataEntityOwner.DataEntities. Every change to
        /// the dictionary must also add or remove the item here.
        /// </summary>
        private readonly ObservableCollectionsAggregation<IDataEntity> _dataEntitiesAggregation = new ObservableCollectionsAggregation<IDataEntity>();

        /// <summary>
        /// Adds no properties of its own and chains to the XmxSingleProcessingBlock definition.
        /// </summary>
        public static readonly PersistedElementDefinition<XmxDeviceProcessingBlock> PersistanceDefinition =
            new PersistedElementDefinition<XmxDeviceProcessingBlock>(EmbeddedStrings.GetString(91339), new IPropertyDefinition<XmxDeviceProcessingBlock>[0], XmxSingleProcessingBlock.PersistanceDefinition, null);

        #endregion

        #region Constructors

        /// <summary>
        /// Starts with no entities; subclasses fill them through InitializeDataEntities or
        /// SetDataEntity.
        /// </summary>
        protected XmxDeviceProcessingBlock()
        {
            _dataEntities = new Dictionary<Guid, XmxDeviceScalarDataEntity>();
        }

        protected XmxDeviceProcessingBlock(Guid id) : base(id)
        {
            _dataEntities = new Dictionary<Guid, XmxDeviceScalarDataEntity>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the resource ID to use as entity name
        /// </summary>
        protected abstract Guid ResourceId { get; }

        /// <summary>
        /// Gets the data entities.
        /// </summary>
        /// <value>The data entities.</value>
        protected ReadOnlyDictionary<Guid, XmxDeviceScalarDataEntity> DataEntities
        {
            // Builds a new wrapper on each read. It wraps _dataEntities rather than copying it, so
            // later changes show through.
            get { return new ReadOnlyDictionary<Guid, XmxDeviceScalarDataEntity>(_dataEntities); }
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>The name.</value>
        public override string Name
        {
            get
            {
                // The name is resolved from ResourceId only when the cache is null or empty. If
                // the lookup returns an empty string, it runs again on the next read.
                if (string.IsNullOrEmpty(_name))
                {
                    _name = GetSystemNodeResourceString(ResourceId, EmbeddedStrings.GetString(91389));
                }

                return _name;
            }
            // Assigned names are ignored, because the name always comes from the resource.
            set { }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>The description.</value>
        public override string Description
        {
            // Unlike Name, this is looked up again on every read.
            get { return GetSystemNodeResourceString(ResourceId, EmbeddedStrings.GetString(91351)); }
            set { /*nothing to do*/}
        }

        /// <summary>
        /// Gets the state of the check.
        /// </summary>
        /// <value>The state of the check.</value>
        public override CheckState CheckState
        {
            get { return CheckState.Checked; }
        }

        /// <summary>
        /// A device-level block belongs to no channel, so Channel and InputChannel are both null.
        /// </summary>
        public override XmxChannel Channel
        {
            get { return null; }
        }

        /// <summary>
        /// Gets the parent device.
        /// </summary>
        /// <value>The parent device.</value>
        [DependsOnProperty("Parent")]
        public override XmxDevice Device
        {
            // The DependsOnProperty attribute ties this value to Parent, so it is treated as
            // changing whenever Parent changes.
            get { return GetValue<XmxDevice>(EmbeddedStrings.GetString(91340)); }
        }

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        public override bool IsDisabled
        {
            get { return false; }
            set { }
        }

        public override ActivationState ActivationState
        {
            // IsDisabled is always false, so the activation state depends only on Parent.
            get { return DetermineActivationState(IsDisabled, Parent); }
        }

        public override SignalCoupling Coupling
        {
            get { return SignalCoupling.NotApplicable; }
        }

        /// <summary>
        /// Returns the block itself; the explicit IDataEntityOwner.ProcessingBlock below forwards
        /// to it.
        /// </summary>
        public XmxProcessingBlock ProcessingBlock
        {
            get { return this; }
        }

        public override IXmxInputChannel InputChannel
        {
            get { return null; }
        }

        #endregion

        #region Methods

        internal abstract PhysicalQuantity GetDataEntityPhysicalQuantity(XmxDeviceScalarDataEntity entity);

        internal abstract PhysicalValue GetMaxFullDisplayValue(XmxDeviceScalarDataEntity dataEntity);

        internal abstract PhysicalValue GetMinFullDisplayValue(XmxDeviceScalarDataEntity dataEntity);

        public abstract PhysicalQuantity GetDefaultPhysicalQuantity(ScalarComponentDimension dimension, IXmxStaticDataEntity dataEntity);

        /// <summary>
        /// Reverse lookup that scans every entry for a value equal to the entity. It throws
        /// NotSupportedException when the entity is not found, and also when it is stored under
        /// Guid.Empty.
        /// </summary>
        internal Guid GetDataEntityResourceId(XmxDeviceScalarDataEntity entity)
        {
            var resourceId = DataEntities.Where(d => d.Value.Equals(entity)).Select(d => d.Key).FirstOrDefault();

            if (resourceId.Equals(default(Guid)))
            {
                throw new NotSupportedException();
            }

            return resourceId;
        }

        /// <summary>
        /// Sets the data entity.
        /// </summary>
        /// <param name="dataEntityIdentifierGuid">The data entity identifier GUID.</param>
        /// <param name="value">The value.</param>
        protected void SetDataEntity(Guid dataEntityIdentifierGuid, XmxDeviceScalarDataEntity value)
        {
            // Example: replacing A with B under key K clears A's Parent (only if A still points to
            // this block), removes A from the aggregation, stores K to B, sets B's Parent to this
            // block and adds B.
            XmxDeviceScalarDataEntity oldEntity;

            if (_dataEntities.TryGetValue(dataEntityIdentifierGuid, out oldEntity))
            {
                if (Equals(oldEntity.Parent, this))
                {
                    oldEntity.Parent = null;
                }

                _dataEntitiesAggregation.RemoveItem(oldEntity);
            }

            _dataEntities[dataEntityIdentifierGuid] = value;

            // Parent is assigned only when it differs, so a value that already belongs to this
            // block is left untouched.
            if (value != null && !Equals(value.Parent, this))
            {
                value.Parent = this;
            }

            _dataEntitiesAggregation.AddItem(value);
        }

        /// <summary>
        /// Initializes the data entities.
        /// </summary>
        /// <param name="entityResourceIds">The list of resourceIds to use to create the default entities.</param>
        protected void InitializeDataEntities(Guid[] entityResourceIds)
        {
            // Each id gets a new entity. Any entry already stored under that id is overwritten
            // without being detached or removed from the aggregation, which SetDataEntity would
            // do.
            foreach (var resourceId in entityResourceIds)
            {
                var entity = new XmxDeviceScalarDataEntity();
                _dataEntities[resourceId] = entity;
                // The entity is stored before its Parent is set, so the dictionary already holds
                // it when the parent assignment runs.
                entity.Parent = this;
                _dataEntitiesAggregation.AddItem(entity);
            }
        }

        /// <summary>
        /// provides all children from the current node.
        /// we need this list to build and rebuild the tree model.
        /// </summary>
        /// <param name="children">The children to add</param>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            // Base children come first, then every non-null entity, in dictionary order.
            base.GetChildren(children);

            children.AddRange(DataEntities.Where(d => d.Value != null).Select(d => d.Value));
        }

        #endregion

        #region Device Block Management

        #region Static Data Entity Management

        public override void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities)
        {
            // Null entries and entries that are not TEntity are skipped by the as-cast check.
            // Results are keyed by entity Id, so Dictionary.Add throws if the caller's dictionary
            // already holds that Id.
            foreach (var dataEntityTuple in DataEntities.Where((dataEntityTuple) => (dataEntityTuple.Value as TEntity) != null))
            {
                entities.Add(dataEntityTuple.Value.Id, dataEntityTuple.Value as TEntity);
            }
        }

        /// <summary>
        /// Adds nothing by default; subclasses override it to supply entities for a link.
        /// </summary>
        public virtual void GetLinkedDataEntities<T>(DataEntityLink link, List<T> entities) where T : class, IDataEntity
        {

        }

        #endregion

        #endregion

        #region Data Entity Owner Support

        ProcessingBlock IDataEntityOwner.ProcessingBlock
        {
            get { return ProcessingBlock; }
        }

        IInputChannel IInputChannelOwner.InputChannel
        {
            get { return InputChannel; }
        }

        /// <summary>
        /// Hands out the live aggregation itself, so owners see every later add and remove.
        /// </summary>
        ObservableCollectionsAggregation<IDataEntity> IDataEntityOwner.DataEntities
        {
            get { return _dataEntitiesAggregation; }
        }

        #endregion

        #region Xmx Static Data Entity Owner Support

        IEnumerable<IXmxStaticDataEntity> IXmxStaticDataEntityOwner.XmxStaticDataEntities
        {
            // Returns the dictionary values directly, so any null stored through SetDataEntity is
            // included.
            get { return DataEntities.Values; }
        }

        #endregion;
    }

    /// <summary>
    /// Base for blocks whose input comes from a single channel, as opposed to device-level blocks.
    /// </summary>
    public abstract class XmxDynamicProcessingBlock : XmxSingleProcessingBlock
    {
        public static readonly PersistedElementDefinition<XmxDynamicProcessingBlock> PersistanceDefinition =
            new PersistedElementDefinition<XmxDynamicProcessingBlock>(EmbeddedStrings.GetString(91186), new IPropertyDefinition<XmxDynamicProcessingBlock>[0], XmxSingleProcessingBlock.PersistanceDefinition, null);

        protected XmxDynamicProcessingBlock()
        {
        }

        protected XmxDynamicProcessingBlock(Guid id) : base(id)
        {
        }

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        /// <summary>
        /// Casts the base section, so it throws InvalidCastException if the base holds a section of
        /// another type.
        /// </summary>
        public new XmxDynamicProcessingBlockMonitoringSection Monitoring
        {
            get { return (XmxDynamicProcessingBlockMonitoringSection)base.Monitoring; }
            set { base.Monitoring = value; }
        }

        public override IXmxInputChannel InputChannel
        {
            // Gives null when there is no channel. It throws InvalidCastException if Channel is
            // not an XmxSingleChannel.
            get { return ((XmxSingleChannel)Channel)?.InputChannel; }
        }
    }

    /// <summary>
    /// Block for a channel made of two single channels; it reports itself as a multi-point whose
    /// points are the blocks of those channels.
    /// </summary>
    public abstract class XmxDualProcessingBlock : XmxProcessingBlock, IXmxMultiChannelProcessingBlock
    {
        public static readonly PersistedElementDefinition<XmxDualProcessingBlock> PersistanceDefinition =
            new PersistedElementDefinition<XmxDualProcessingBlock>(EmbeddedStrings.GetString(91239), new IPropertyDefinition<XmxDualProcessingBlock>[0], XmxProcessingBlock.PersistanceDefinition, null);

        protected XmxDualProcessingBlock()
        {
        }

        protected XmxDualProcessingBlock(Guid id) : base(id)
        {
        }

        public abstract bool CanPasteChannel(ISlot destinationSlot, XmxSingleChannel channelToPaste);

        public abstract Dictionary<ContextualPointName, ISinglePoint> GetContextualNamesDictionary();

        public override SensorPositionOption PossibleSensorPositionOptions
        {
            get { return SensorPositionOption.None; }
        }

        public override IElementDefinition ElementDefinition
        {
            get
            {
                return PersistanceDefinition;
            }
        }

        public override SignalCoupling Coupling { get { return SignalCoupling.Dc; } }

        public override IXmxInputChannel InputChannel
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// The base handling runs first, then listeners of SinglePointsChanged are told when the
        /// named property changed.
        /// </summary>
        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
            if (propertyName == EmbeddedStrings.GetString(91283))
            {
                SinglePointsChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public override PointType PointType
        {
            get
            {
                return PointType.MultiPoint;
            }
        }

        public event EventHandler SinglePointsChanged;

        /// <summary>
        /// Builds a new list on each read, X before Y. Slots without an object or block are
        /// skipped, and the list is empty when Channel is not an XmxDualChannel.
        /// </summary>
        public IEnumerable<ISinglePoint> SinglePoints
        {
            get
            {
                List<ISinglePoint> singlePoints = new List<ISinglePoint>();
                if (Channel is XmxDualChannel dualChannel)
                {
                    // The cast throws if a slot's block is not an XmxSingleProcessingBlock.
                    XmxSingleProcessingBlock? xSinglePB = (XmxSingleProcessingBlock)dualChannel.XSingleChannelSlot?.Object?.ProcessingBlock;
                    XmxSingleProcessingBlock? ySinglePB = (XmxSingleProcessingBlock)dualChannel.YSingleChannelSlot?.Object?.ProcessingBlock;

                    if (xSinglePB != null)
                    {
                        singlePoints.Add(xSinglePB);
                    }
                    if (ySinglePB != null)
                    {
                        singlePoints.Add(ySinglePB);
                    }
                }
                return singlePoints;
            }
        }

        /// <summary>
        /// Explicit IPoint implementation that forwards to the inherited GetEntities.
        /// </summary>
        Dictionary<Guid, TEntity> IPoint.GetEntities<TEntity>()
        {
            return base.GetEntities<TEntity>();
        }

        /// <summary>
        /// SingleOrDefault throws if more than one active quad channel lists this channel. The
        /// lookup runs even when Channel is null, and the check below handles that case.
        /// </summary>
        public override string GetChannelDefaultName()
        {
            var qc = Device?.Channels.ActiveElements.OfType<XmxQuadChannel>().SingleOrDefault(qc => qc.RelatedChannels.Contains(Channel));

            // Example: inside a quad channel, the result is the quad's name, then a separator
            // string, then the dual name from the quad block. Otherwise it is the slot name, or
            // null when there is no channel or slot.
            if (Channel != null && qc != null)
            {
                var dualName = ((XmxQuadProcessingBlock)qc.ProcessingBlock).GetDualChannelDefaultName(this);
                return qc.Name + EmbeddedStrings.GetString(91280) + dualName;
            }

            return Channel?.Slot?.Name;
        }
    }
}
