/*
 * Pairs two dynamic processing blocks, X and Y, into one multi-channel block and exposes their
 * input channels to the machinery tree as a multi-point. Its properties live in the base value
 * store through GetValue and SetValue, and both SpeedReference and ElectricalPhysicalQuantity are
 * read from X, falling back to Y. Changes to the X or Y property raise SinglePointsChanged so that
 * listeners can re-read the point list. The static constructor builds the persistence definition;
 * that definition recreates instances through the private Guid constructor and covers the
 * entities, both child blocks and the point name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Validation.Xmc;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    /// <summary>
    /// Acts as its own IPoint, so a machinery node's Points list holds this block directly.
    /// </summary>
    public class XmcDualShaftRelativeProcessingBlock : XmcProcessingBlock, IXmcMultiChannelProcessingBlock, IXmcProcessingBlock, IMultiPoint, IPoint
    {
        /// <summary>
        /// Backing field for AssociatedMachineryNode, whose setter keeps the node's Points list
        /// consistent with it.
        /// </summary>
        private MachineryConfigurationNode _associatedMachineryNode;

        /// <summary>
        /// Filled from Name the first time PointName is read while it is null or empty.
        /// </summary>
        private string _pointName;

        #region Fields
        /// <summary>
        /// Assigned once, by the static constructor.
        /// </summary>
        public static readonly PersistedElementDefinition<XmcDualShaftRelativeProcessingBlock> PersistanceDefinition;
        #endregion

        #region Events
        /// <summary>
        /// Raised only after a value change whose property name matches one of the two names
        /// checked in HandleAfterNewValueSet.
        /// </summary>
        public event EventHandler SinglePointsChanged;
        #endregion

        #region Constructor
        /// <summary>
        /// Starts Entities as an empty collection so that AddChild, GetEntities and GetChildren can
        /// enumerate it at once.
        /// </summary>
        public XmcDualShaftRelativeProcessingBlock()
        {
            Entities = new ItemCollection<IXmcDualShaftRelativeDataEntity>();
        }
        #endregion

        #region Properties

        protected override ConfigurationNodeType NodeType
        {
            get { return XmcConfigurationNodeTypeProvider.XmcDualShaftRelativeProcessingBlock; }
        }

        public override IElementDefinition ElementDefinition
        {
            get
            {
                return PersistanceDefinition;
            }
        }

        public ItemCollection<IXmcDualShaftRelativeDataEntity> Entities
        {
            get { return GetValue<ItemCollection<IXmcDualShaftRelativeDataEntity>>(global::StringTable.Get(39943)); }
            set { SetValue<ItemCollection<IXmcDualShaftRelativeDataEntity>>(value, global::StringTable.Get(40016)); }
        }

        /// <summary>
        /// Reports at Information level when the output count exceeds 20.
        /// </summary>
        [OutputCountValidation(LogicalOperation.LessOrEqual, 20, ValidationResultLevel.Information)]
        public override XmcProcessingBlockType ProcessingBlockType
        {
            get { return XmcProcessingBlockType.MultiChannel; }
        }

        /// <summary>
        /// Each check on X reports at Information level: Card, SamplingSettings and SpeedReference
        /// must equal those of YProcessingBlock, orbit units are checked, and sensor orientation is
        /// checked against 90 degrees.
        /// </summary>
        [NotNullValidationAttribute(ValidationResultLevel.Information)]
        [PropertyComparisonWithValidationAttribute("Card", LogicalOperation.Equal, "YProcessingBlock", "DF651310-C716-4a25-A130-9C22CCC12154", ValidationResultLevel.Information)]
        [PropertyComparisonWithValidationAttribute("SamplingSettings", LogicalOperation.Equal, "YProcessingBlock", "E99076C8-8CBF-428a-89FB-E1ACBF37BFB0", ValidationResultLevel.Information)]
        [PropertyComparisonWithValidationAttribute("SpeedReference", LogicalOperation.Equal, "YProcessingBlock", "7F5F5125-AC48-472b-8670-3F35877350AD", ValidationResultLevel.Information)]
        [OrbitUnitsValidation("018DD0D6-B975-40c9-8009-2159DFAB1993", ValidationResultLevel.Information)]
        [RelativeShaftPbSensorOrientationValidation(new string[] { "90 [Degree]" })]
        public XmcDynamicProcessingBlock XProcessingBlock
        {
            get { return GetValue<XmcDynamicProcessingBlock>(global::StringTable.Get(40027)); }
            set { SetValue<XmcDynamicProcessingBlock>(value, global::StringTable.Get(40042)); }
        }

        [NotNullValidationAttribute(ValidationResultLevel.Information)]
        public XmcDynamicProcessingBlock YProcessingBlock
        {
            get { return GetValue<XmcDynamicProcessingBlock>(global::StringTable.Get(40079)); }
            set { SetValue<XmcDynamicProcessingBlock>(value, global::StringTable.Get(40094)); }
        }

        public IScalarDataEntity SpeedReference
        {
            // X wins whenever it is set, even if its own SpeedReference is null; Y is consulted
            // only when X is null, and the result is null when both are null.
            get { return XProcessingBlock == null ? YProcessingBlock?.SpeedReference : XProcessingBlock.SpeedReference; }
        }

        public override IPoint Point
        {
            get { return this; }
        }

        public override PhysicalQuantity ElectricalPhysicalQuantity
        {
            // Uses the same X-first rule as SpeedReference, with no fallback when X is set but
            // returns null.
            get { return XProcessingBlock == null ? YProcessingBlock?.ElectricalPhysicalQuantity : XProcessingBlock.ElectricalPhysicalQuantity; }
        }

        public override string AutoUserId
        {
            get
            {
                // Builds a fixed prefix plus one part per axis: the 1-based input id, or a
                // placeholder with the flag cleared when that channel is missing. For example,
                // inputs 0 and 3 append 1 and 4 in the table's format.
                StringBuilder sb = new StringBuilder(global::StringTable.Get(40140));
                bool result = true;

                if (XProcessingBlock?.InputChannel == null)
                {
                    sb.Append(global::StringTable.Get(41028));
                    result = false;
                }
                else
                {
                    sb.Append((XProcessingBlock.InputChannel.InputId + 1).ToString(global::StringTable.Get(41058)));
                }

                if (YProcessingBlock?.InputChannel == null)
                {
                    sb.Append(global::StringTable.Get(41028));
                    result = false;
                }
                else
                {
                    sb.Append((YProcessingBlock.InputChannel.InputId + 1).ToString(global::StringTable.Get(41058)));
                }

                // The disambiguating suffix is added only when both channels exist.
                if (result)
                {
                    // Gathers every dual-shaft block on the same card whose X and Y input ids both
                    // equal this block's, ordered by SortIndex. For example, if three blocks share
                    // inputs and this block sorts second, the suffix is GetIndexToChars(1, 3); a
                    // lone block gets no suffix.
                    IEnumerable<XmcDualShaftRelativeProcessingBlock> processingBlocks = Card.ProcessingBlocks
                        .OfType<XmcDualShaftRelativeProcessingBlock>()
                        .Where(pb => pb.XProcessingBlock?.InputChannel != null
                                     && pb.XProcessingBlock.InputChannel.InputId == XProcessingBlock.InputChannel.InputId
                                     && pb.YProcessingBlock?.InputChannel != null
                                     && pb.YProcessingBlock.InputChannel.InputId == YProcessingBlock.InputChannel.InputId)
                        .OrderBy(pb => pb.SortIndex);

                    var pbs = processingBlocks.ToList();

                    if (pbs.Count > 1)
                    {
                        sb.Append(AutoNaming.GetIndexToChars(pbs.IndexOf(this), pbs.Count));
                    }
                }

                return sb.ToString();
            }
        }

        public override ActivationState ActivationState
        {
            // Activation depends on the block's own disabled flag, both child blocks and the
            // parent.
            get { return ConfigurationNode.DetermineActivationState(IsDisabled, XProcessingBlock, YProcessingBlock, Parent); }
        }

        PointType IPoint.PointType
        {
            get { return PointType.MultiPoint; }
        }

        public string PointName
        {
            get
            {
                // Once cached, the value stays even if Name changes later; assigning null or empty
                // makes the next read take Name again.
                if (string.IsNullOrEmpty(_pointName))
                {
                    _pointName = Name;
                }
                return _pointName;
            }

            set { _pointName = value; }
        }

        IEnumerable<ISinglePoint> IMultiPoint.SinglePoints
        {
            get
            {
                // Holds zero, one or two entries, X before Y, and skips any missing channel.
                List<ISinglePoint> pointList = new List<ISinglePoint>();

                if (XProcessingBlock?.InputChannel != null)
                {
                    pointList.Add(XProcessingBlock.InputChannel);
                }
                if (YProcessingBlock?.InputChannel != null)
                {
                    pointList.Add(YProcessingBlock.InputChannel);
                }

                return pointList;
            }
        }

        public MachineryConfigurationNode AssociatedMachineryNode
        {
            get { return _associatedMachineryNode; }

            set
            {
                // The equality guard makes reassigning the same node a no-op.
                if (_associatedMachineryNode != value)
                {
                    // Detaches from the previous node before switching.
                    if ((_associatedMachineryNode != null) && _associatedMachineryNode.Points.Contains(this))
                    {
                        _associatedMachineryNode.Points.Remove(this);
                    }

                    _associatedMachineryNode = value;

                    // The Contains check keeps this block from appearing twice in the new node's
                    // Points.
                    if (value != null && value.Points.Contains(this) == false)
                    {
                        value.Points.Add(this);
                    }
                }
            }
        }

        #endregion

        #region Ctor
        /// <summary>
        /// Used only by the persistence factory so that a loaded block keeps its stored id.
        /// </summary>
        private XmcDualShaftRelativeProcessingBlock(Guid id) : base(id)
        {
            Entities = new ItemCollection<IXmcDualShaftRelativeDataEntity>();
        }
        #endregion

        #region Methods

        public override string GetName(ConfigurationView configurationView)
        {
            // The Hardware view shows Name; every other view shows PointName.
            if (!Equals(configurationView, ConfigurationView.Hardware))
            {
                return PointName;
            }

            return Name;
        }

        /// <summary>
        /// A relative-shaft data entity is appended with a SortIndex one past the current maximum:
        /// an empty collection gives 0, and existing indexes 0 and 3 give 4. Every entity must also
        /// implement IXmcRelativeShaftSortedDataEntity, or the casts throw. Any other child goes to
        /// the base class.
        /// </summary>
        public override bool AddChild(ConfigurationNode childObj)
        {
            if (childObj is IXmcDualShaftRelativeDataEntity dataEntity)
            {
                int maxSortIndex = -1;
                if (Entities.Count > 0)
                {
                    maxSortIndex = Entities.Select(e => ((IXmcRelativeShaftSortedDataEntity)e).SortIndex).Max();
                }

                ++maxSortIndex;

                ((IXmcRelativeShaftSortedDataEntity)dataEntity).SortIndex = maxSortIndex;

                Entities.Add(dataEntity);

                return true;
            }

            return base.AddChild(childObj);
        }

        public override void GetEntities<TEntityType>(Dictionary<Guid, TEntityType> entities)
        {
            // Only Entities are added here; Dictionary.Add throws if an entity's Id is already in
            // the dictionary.
            foreach (var dataEntity in Entities)
            {
                var entity = dataEntity as TEntityType;
                if (entity != null)
                {
                    entities.Add(dataEntity.Id, entity);
                }
            }
        }

        /// <summary>
        /// Clears whichever references match: a data entity by Id, X or Y by reference, and the
        /// machinery node by Id. Then this block is recorded in modifiedObjects at most once.
        /// </summary>
        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            bool modified = false;

            if (objToRemove is IXmcDualShaftRelativeDataEntity dataEntity && Entities != null && Entities.Contains(objToRemove.Id))
            {
                Entities.Remove(dataEntity);
                modified = true;
            }

            if (objToRemove is XmcDynamicProcessingBlock && XProcessingBlock != null && XProcessingBlock == objToRemove)
            {
                XProcessingBlock = null;
                modified = true;
            }

            if (objToRemove is XmcDynamicProcessingBlock && YProcessingBlock != null && YProcessingBlock == objToRemove)
            {
                YProcessingBlock = null;
                modified = true;
            }

            // Clearing goes through the property setter, so the block also leaves that node's
            // Points list.
            if (objToRemove is MachineryConfigurationNode && AssociatedMachineryNode != null)
            {
                if (objToRemove.Id.Equals(AssociatedMachineryNode.Id))
                {
                    AssociatedMachineryNode = null;
                    modified = true;
                }
            }

            if (modified && modifiedObjects.Contains(this) == false)
            {
                modifiedObjects.Add(this);
            }

            // The base runs whether or not anything matched here.
            base.RemoveReference(objToRemove, modifiedObjects);
        }

        /// <summary>
        /// Only a BearingPlane can take this point.
        /// </summary>
        bool IPoint.CanBeAssociated(MachineryConfigurationNode configurationNode)
        {
            return configurationNode is BearingPlane;
        }

        #region Public methods
        /// <summary>
        /// Both keys are always present; a value is null when that axis has no block or channel.
        /// </summary>
        public Dictionary<ContextualPointName, ISinglePoint> GetContextualNamesDictionary()
        {
            return new Dictionary<ContextualPointName, ISinglePoint>()
            {
                { XmcConfigurationNodeTypeProvider.RelativeShaftXContextualPointName, XProcessingBlock?.InputChannel },
                { XmcConfigurationNodeTypeProvider.RelativeShaftYContextualPointName, YProcessingBlock?.InputChannel }
            };
        }
        #endregion

        #region Protected Methods
        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            // The base handling runs before listeners are told that the single points changed.
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
            if (propertyName == global::StringTable.Get(41145) || propertyName == global::StringTable.Get(41180))
            {
                SinglePointsChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// After the base copy, this takes the point name and clones each entity. X and Y are
        /// cloned only when the clone did not start from a processing block; otherwise this method
        /// does not set them.
        /// </summary>
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);
            var source = sourceNode as XmcDualShaftRelativeProcessingBlock;
            if (source != null)
            {
                PointName = source.PointName;
                foreach (var e in source.Entities)
                {
                    Entities.Add(cloneManager.GetClone<IXmcDualShaftRelativeDataEntity>(e));
                }
                if (!cloneManager.Origin.Is(ConfigurationNodeTypeProvider.ProcessingBlock))
                {
                    if (source.XProcessingBlock != null)
                    {
                        XProcessingBlock = cloneManager.GetClone<XmcDynamicProcessingBlock>(source.XProcessingBlock);
                    }
                    if (source.YProcessingBlock != null)
                    {
                        YProcessingBlock = cloneManager.GetClone<XmcDynamicProcessingBlock>(source.YProcessingBlock);
                    }
                }
            }
        }

        protected override void GetChildren(List<IConfigurationNode> children)
        {
            base.GetChildren(children);
            // Only Entities are added as children here, not X and Y.
            children.AddRange(Entities);
        }

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);
            // Point-specific checks run after the base validation.
            PointValidationHelper.Validate(this, results);
        }
        #endregion

        #region Type Definition
        /// <summary>
        /// Describes what is persisted: the entity collection, the X and Y blocks and the point
        /// name, then chains the base class's definition.
        /// </summary>
        static XmcDualShaftRelativeProcessingBlock()
        {
            var obj = global::StringTable.Get(41216);

            IPropertyDefinition<XmcDualShaftRelativeProcessingBlock>[] definitions = {
                new CollectionDefinition<XmcDualShaftRelativeProcessingBlock, IXmcDualShaftRelativeDataEntity>(
                    global::StringTable.Get(41277),
                    node => node.Entities, (node, value) => node.Entities.Add(value), (node, value) => node.Entities.Remove(value), true),

                new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmcDualShaftRelativeProcessingBlock, XmcDynamicProcessingBlock>(
                    global::StringTable.Get(41286), node => node.XProcessingBlock, (node, value) => node.XProcessingBlock = value, false),

                new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmcDualShaftRelativeProcessingBlock, XmcDynamicProcessingBlock>(
                    global::StringTable.Get(41305), node => node.YProcessingBlock, (node, value) => node.YProcessingBlock = value, false),

                new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmcDualShaftRelativeProcessingBlock, string>(
                    global::StringTable.Get(43716), node => node.PointName, (node, value) => node.PointName = value, true)
            };

            // The factory lambda uses the private Guid constructor, so a loaded block starts with
            // an empty Entities collection before its stored values are applied.
            PersistanceDefinition = new PersistedElementDefinition<XmcDualShaftRelativeProcessingBlock>(obj, definitions, id => new XmcDualShaftRelativeProcessingBlock(id),
                XmcProcessingBlock.PersistanceDefinition, null);
        }
        #endregion

        /// <summary>
        /// The explicit IPoint implementation forwards to the base class's parameterless overload
        /// rather than to the dictionary-filling override above.
        /// </summary>
        Dictionary<Guid, TEntity> IPoint.GetEntities<TEntity>() => base.GetEntities<TEntity>();

        #endregion
    }
}
