/*
 * A server processing block that acts as a single point and owns a collection of duration counters
 * groups, which define its output counters. It is persisted through a static definition that
 * covers PointName and the groups. Copying clones each group, and validation checks for duplicate
 * input entities and for the presence of groups. The block keeps a two-way link with an optional
 * machinery node, which the AssociatedMachineryNode setter and RemoveReference keep in step with
 * that node's Points.
 */
using System;
using System.Linq;
using System.Resources;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.DurationCounters.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.DurationCounters
{
    /// <summary>
    /// Processing block that computes <see cref="Common.Configuration.DataEntities.IDataCounter"/> from the input entities.
    /// </summary>
    public class DurationCountersProcessingBlock : ServerProcessingBlock, ISinglePoint
    {
        #region --- FIELDS ---

        /// <summary>
        /// Backing field for AssociatedMachineryNode. Change it only through the property, so that
        /// the nodes' Points collections stay in step.
        /// </summary>
        private MachineryConfigurationNode _associatedMachineryNode;

        /// <summary>
        /// Holds the explicit point name, or the cached fallback once PointName has been read.
        /// </summary>
        private string _pointName;

        /// <summary>
        /// Used only by ISinglePoint.Angle, while HasAngle still reports false.
        /// </summary>
        private AngleValue _angle;

        #endregion

        #region --- STATIC FIELDS ---

        /// <summary>
        /// Equals the first entry of SupportedUpdateRates.
        /// </summary>
        private static readonly TimeSpan _defaultUpdateRate = TimeSpan.FromSeconds(10);

        ///<summary>
        ///This is a singleton instance of <see cref="PersistedElementDefinition{TObject}"/> to be used to define all persisted <see cref="DurationCountersProcessingBlock"/>
        ///</summary>
        public static readonly PersistedElementDefinition<DurationCountersProcessingBlock> PersistanceDefinition = new PersistedElementDefinition<DurationCountersProcessingBlock>("DurationCountersProcessingBlock", new ObjectDefinition<DurationCountersProcessingBlock, string>("PointName", n => n.PointName, (n, v) => n.PointName = v), new CollectionDefinition<DurationCountersProcessingBlock, DurationCountersGroup>("DurationCountersGroups", n => n.DurationCountersGroups, (n, v) => n.DurationCountersGroups.Add(v), (n, v) => n.DurationCountersGroups.Remove(v)), id => new DurationCountersProcessingBlock(id), ServerProcessingBlock.PersistanceDefinition);

        #endregion

        #region --- CONSTRUCTORS ---

        /// <summary>
        /// Initializes a new instance of the <see cref="DurationCountersProcessingBlock"/> class.
        /// </summary>
        public DurationCountersProcessingBlock()
        {
            // Both constructors create an empty groups collection, so DurationCountersGroups is
            // not null after construction unless a caller later sets it to null.
            DurationCountersGroups = new ItemCollection<DurationCountersGroup>();
        }

        /// <summary>
        /// Creates a new instance of the <see cref="DurationCountersProcessingBlock"/> class with the specified id.
        /// </summary>
        /// <remarks>This constructor is only used by the persistence framework.</remarks>
        /// <param name="id">The id of the <see cref="DurationCountersProcessingBlock"/> class.</param>
        public DurationCountersProcessingBlock(Guid id)
            : base(id)
        {
            DurationCountersGroups = new ItemCollection<DurationCountersGroup>();
        }

        #endregion

        #region --- PROPERTIES ---

        /// <inheritdoc />
        protected override ConfigurationNodeType NodeType
        {
            get { return DurationCountersConfigurationNodeTypeProvider.DurationCountersProcessingBlock; }
        }

        /// <inheritdoc />
        protected override TimeSpan DefaultUpdateRate
        {
            get { return _defaultUpdateRate; }
        }

        /// <summary>
        /// Gets the supported update rate.
        /// </summary>
        /// <value>
        /// The supported update rate.
        /// </value>
        public static TimeSpan[] SupportedUpdateRates
        {
            get
            {
                // A new array is built on each read, so a caller that changes its elements does
                // not affect other callers. The rates are 10, 20 and 30 seconds and one minute.
                return new[] { TimeSpan.FromSeconds(10), TimeSpan.FromSeconds(20), TimeSpan.FromSeconds(30), TimeSpan.FromMinutes(1) };
            }
        }

        /// <inheritdoc />
        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        /// <summary>
        /// A collection of <see cref="DurationCountersGroup"/> objects defining what input values are used to create the output <see cref="IDataCounter"/>.
        /// </summary>
        [PersistedProperty(true)]
        [Copy]
        [ComponentChildModel]
        [WarningIfDisabled(WarningDisabledChildItemTypeLabel.DuratioCountersGroup, false)]
        public ItemCollection<DurationCountersGroup> DurationCountersGroups
        {
            get
            {
                // The value is stored through the base class's GetValue and SetValue rather than
                // in a field.
                return GetValue<ItemCollection<DurationCountersGroup>>();
            }
            set
            {
                SetValue(value);
            }
        }

        PointType IPoint.PointType
        {
            get { return PointType.SinglePoint; }
        }

        /// <inheritdoc />
        public string PointName
        {
            get
            {
                // Null or empty counts as unset. Name is then written into _pointName, so later
                // renames of the block no longer change PointName until it is set again.
                if (string.IsNullOrEmpty(_pointName))
                {
                    // Falls back to name if point name not specified.
                    _pointName = Name;
                }
                return _pointName;
            }
            set
            {
                // Assigning null or an empty string brings back the fallback to Name on the next
                // read.
                _pointName = value;
            }
        }

        /// <summary>
        /// The associated <see cref="MachineryConfigurationNode"/> or null if there is no MachineryConfigurationNode associated.
        /// </summary>
        public MachineryConfigurationNode AssociatedMachineryNode
        {
            get
            {
                return _associatedMachineryNode;
            }
            set
            {
                // Reassigning the same node does nothing. Otherwise the block leaves the old
                // node's Points and joins the new node's Points.
                if (!ReferenceEquals(_associatedMachineryNode, value))
                {
                    // Remove from previous point collection.
                    if ((_associatedMachineryNode != null) && (_associatedMachineryNode.Points.Contains(this)))
                    {
                        // The Contains guards keep each Points collection holding this block at
                        // most once.
                        _associatedMachineryNode.Points.Remove(this);
                    }

                    // The field changes between the removal and the addition, so a null value
                    // leaves the block without any machinery node.
                    _associatedMachineryNode = value;

                    // Add to new point collection.
                    if ((value != null) && (!value.Points.Contains(this)))
                    {
                        value.Points.Add(this);
                    }
                }
            }
        }

        /// <inheritdoc />
        bool ISinglePoint.HasAngle
        {
            // The angle can still be set and read through the interface, even though this property
            // reports no angle.
            get { return false; }
        }

        /// <inheritdoc />
        AngleValue ISinglePoint.Angle
        {
            get { return _angle; }

            set { _angle = value; }
        }

        #endregion

        #region --- METHODS ---

        /// <inheritdoc />
        Dictionary<Guid, TEntity> IPoint.GetEntities<TEntity>()
        {
            // Delegates to the base class's overload that returns a dictionary.
            return base.GetEntities<TEntity>();
        }

        /// <inheritdoc />
        public override void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities)
        {
            // Each group adds its entities into the shared dictionary keyed by Guid. A null
            // collection adds nothing.
            if (DurationCountersGroups != null)
            {
                foreach (var durationCountersGroup in DurationCountersGroups)
                {
                    durationCountersGroup.GetEntities(entities);
                }
            }
        }

        /// <inheritdoc />
        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            var removedSomething = false;

            // A group is removed only if this block actually holds it, and the block is then
            // reported as modified.
            if (objToRemove is DurationCountersGroup && DurationCountersGroups != null && DurationCountersGroups.Contains((DurationCountersGroup)objToRemove))
            {
                DurationCountersGroups.Remove((DurationCountersGroup)objToRemove);
                removedSomething = true;
            }

            if (objToRemove is MachineryConfigurationNode && AssociatedMachineryNode != null)
            {
                // The node is matched by Id rather than by reference. Clearing goes through the
                // property setter, which also removes this block from that node's Points.
                if (objToRemove.Id.Equals(AssociatedMachineryNode.Id))
                {
                    AssociatedMachineryNode = null;
                    removedSomething = true;
                }
            }

            // The modifiedObjects list receives this block at most once, however many references
            // were removed.
            if (removedSomething && !modifiedObjects.Contains(this))
            {
                modifiedObjects.Add(this);
            }

            // The base class runs last, after this block's own references are handled.
            base.RemoveReference(objToRemove, modifiedObjects);
        }

        /// <inheritdoc />
        bool IPoint.CanBeAssociated(MachineryConfigurationNode configurationNode)
        {
            return true;
        }

        /// <inheritdoc />
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            base.GetChildren(children);

            children.AddRange(DurationCountersGroups);
        }

        /// <inheritdoc />
        public override IConfigurationNode GetParent(ConfigurationView view)
        {
            // In the machinery view the parent is the associated machinery node, which may be
            // null. Every other view uses the base class's parent.
            if (view.Equals(ConfigurationView.Machinery))
            {
                return ((IPoint)this).AssociatedMachineryNode;
            }

            return base.GetParent(view);
        }

        /// <inheritdoc />
        protected override void ValidateNode(ValidationResultCollection results)
        {
            // Reports, at Information level, input entities that appear in more than one group of
            // this block.
            this.ValidateProperty<DurationCountersProcessingBlock, IEnumerable<DurationCountersGroup>>(configProperty => configProperty.DurationCountersGroups, ValidationResultLevel.Information, new DuplicateInputEntitiesValidator(), results);
            // Counts the groups that pass IsNotLocalyDisabled and compares that count with
            // GreaterOrEquals 0. The NoDurationCountersGroupDefined message is reported at
            // Information level when the count validator fails.
            this.ValidateProperty<DurationCountersProcessingBlock, IEnumerable<DurationCountersGroup>>(configProperty => configProperty.DurationCountersGroups, ValidationResultLevel.Information, DurationCountersValidationResultMessageProvider.NoDurationCountersGroupDefined, new CountValidator<DurationCountersProcessingBlock, DurationCountersGroup>(ComparisonOperator.GreaterOrEquals, 0, CountValidator<DurationCountersGroup>.IsNotLocalyDisabled), results);

            // The base checks run after this block's own checks, so their results come later in
            // the collection.
            base.ValidateNode(results);
        }

        /// <inheritdoc />
        protected override void CopyFrom(ConfigurationNode sourceNode, Common.Configuration.CloneManager.ConfigCloneManager cloneManager)
        {
            // The base copy runs first. Groups are copied only when the source is also a duration
            // counters processing block.
            base.CopyFrom(sourceNode, cloneManager);

            if (sourceNode is DurationCountersProcessingBlock sourceDurationCountersProcessingBlock)
            {
                foreach (var durationCountersGroup in sourceDurationCountersProcessingBlock.DurationCountersGroups)
                {
                    // Each clone comes from cloneManager.GetClone and is added to whatever this
                    // block's collection already holds, since the collection is not cleared first.
                    DurationCountersGroups.Add(cloneManager.GetClone<DurationCountersGroup>(durationCountersGroup));
                }
            }
        }

        #endregion
    }
}
