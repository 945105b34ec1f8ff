/*
 * Base class for machinery configuration nodes that each own a collection of points, place
 * themselves in the Machinery view and expose a rotation direction resolved by subclasses. Adding
 * or removing points keeps each point's AssociatedMachineryNode back reference in step with the
 * collection, and removing a referenced point records this node as modified. GetPoints gathers
 * points by filter, taking local points, then those of ancestors, then those of descendants, by
 * walking the GetParents and GetChildren overrides and collecting everything into one dictionary
 * keyed by point id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Machinery
{
    public abstract class MachineryConfigurationNode : ConfigurationNode
    {
        public static readonly PersistedElementDefinition<MachineryConfigurationNode> PersistanceDefinition;

        static MachineryConfigurationNode()
        {
            // The "points" collection is persisted through the Add and Remove of the Points
            // collection, and the definition chains to ConfigurationNode's so base properties are
            // kept.
            PersistanceDefinition = new PersistedElementDefinition<MachineryConfigurationNode>(
                "machineryConfigurationNode",
                new[]
                {
                    new CollectionDefinition<MachineryConfigurationNode, IPoint>("points", n => n.Points, (n, v) => n.Points.Add(v), (n, v) => n.Points.Remove(v), false)
                },
                ConfigurationNode.PersistanceDefinition);
        }

        /// <summary>
        /// Gets the rotation direction of the machinery object.
        /// </summary>
        /// <returns>the rotation direction.</returns>
        public abstract RotationDirection GetMachineryRotationDirection();

        /// <summary>
        /// Subclasses that carry their own direction override this; RotationDirection always
        /// delegates to the abstract resolver unless overridden.
        /// </summary>
        public virtual bool HasRotationDirection => false;

        public virtual RotationDirection RotationDirection => GetMachineryRotationDirection();

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        public ItemCollection<IPoint> Points
        {
            get { return GetValue<ItemCollection<IPoint>>("Points"); }
            set { SetValue(value, "Points"); }
        }

        /// <summary>
        /// Both constructors call Initialize, so Points is never null after construction; the
        /// IIdProvider constructor chains to the Guid one with a fresh id and is covered too.
        /// </summary>
        protected MachineryConfigurationNode()
            : base()
        {
            Initialize();
        }

        protected MachineryConfigurationNode(Guid id)
            : base(id)
        {
            Initialize();
        }

        protected MachineryConfigurationNode(IIdProvider idProvider)
            : this(idProvider.GetNewId())
        {
        }

        public override void GetViews(List<ConfigurationView> views)
        {
            // The guard keeps the Machinery view from being added twice when many nodes fill the
            // same list.
            if (!views.Contains(ConfigurationView.Machinery))
            {
                views.Add(ConfigurationView.Machinery);
            }
        }

        /// <summary>
        /// Default accepts every point; subclasses may restrict association.
        /// </summary>
        public virtual bool CanBeAssociated(IPoint sp)
        {
            return true;
        }

        /// <summary>
        /// A new dictionary is built on each call, keyed by point id, so a point reached along
        /// several paths appears only once.
        /// </summary>
        public virtual Dictionary<Guid, IPoint> GetAssociatedPoints(FacilityPointFilter filter)
        {
            var associatedPoints = new Dictionary<Guid, IPoint>();
            GetPoints(filter, associatedPoints);
            return associatedPoints;
        }

        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            bool removed = false;

            IPoint point = objToRemove as IPoint;
            // Membership is checked by id, and the node is listed in modifiedObjects only if a
            // point was actually removed and it is not listed already.
            if ((point != null) && (Points.Contains(objToRemove.Id)))
            {
                Points.Remove(point);
                removed = true;
            }

            if (removed && !modifiedObjects.Contains(this))
            {
                modifiedObjects.Add(this);
            }

            base.RemoveReference(objToRemove, modifiedObjects);
        }

        protected override bool IsInView(ConfigurationView view)
        {
            return Equals(view, ConfigurationView.Machinery);
        }

        /// <summary>
        /// Unlike the view-based overload, this one adds only points and does not call the base, so
        /// in this class Down traversal in GetPoints reaches only points unless a subclass
        /// overrides it.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            foreach (var point in Points.Where(point => !children.Contains(point)))
            {
                children.Add(point);
            }
        }

        protected override void GetChildren(List<IConfigurationNode> children, ConfigurationView view)
        {
            base.GetChildren(children, view);

            // Points count as children only in the Machinery view; every other view gets the base
            // children alone.
            if (view.Equals(ConfigurationView.Machinery))
            {
                foreach (var point in Points)
                {
                    if (!children.Contains(point))
                    {
                        children.Add(point);
                    }
                }
            }
        }

        protected void GetPoints(FacilityPointFilter filter, Dictionary<Guid, IPoint> points)
        {
            // Example: filter Local|Up on a point location adds its own points, then its
            // component's, then those of the Machine or train above, skipping ids already present.
            if ((filter & FacilityPointFilter.Local) != 0)
            {
                foreach (var sp in Points)
                {
                    if (!points.ContainsKey(sp.Id))
                    {
                        points.Add(sp.Id, sp);
                    }
                }
            }

            if ((filter & FacilityPointFilter.Up) != 0)
            {
                List<IConfigurationNode> parents = new List<IConfigurationNode>();
                GetParents(parents);

                foreach (var parent in parents)
                {
                    (parent as MachineryConfigurationNode)?.GetPoints(FacilityPointFilter.Local | FacilityPointFilter.Up, points);
                }
            }

            if ((filter & FacilityPointFilter.Down) != 0)
            {
                List<IConfigurationNode> children = new List<IConfigurationNode>();
                GetChildren(children);

                foreach (var child in children)
                {
                    (child as MachineryConfigurationNode)?.GetPoints(FacilityPointFilter.Local | FacilityPointFilter.Down, points);
                }
            }
        }

        protected override void HandleCollectionChildAdded(string propertyName, IConfigurationNode[] items)
        {
            base.HandleCollectionChildAdded(propertyName, items);

            if (propertyName == "Points")
            {
                foreach (var item in items)
                {
                    IPoint sensingPoint = item as IPoint;
                    if (sensingPoint != null)
                    {
                        // The inequality check avoids reassigning a back reference that already
                        // points here.
                        if (sensingPoint.AssociatedMachineryNode != this)
                        {
                            sensingPoint.AssociatedMachineryNode = this;
                        }
                    }
                }
            }
        }

        protected override void HandleCollectionChildRemoved(string propertyName, IConfigurationNode[] items)
        {
            base.HandleCollectionChildRemoved(propertyName, items);

            if (propertyName == "Points")
            {
                foreach (var item in items)
                {
                    IPoint sensingPoint = item as IPoint;
                    if (sensingPoint != null)
                    {
                        // Cleared only if it still points here, so a point already associated with
                        // another node keeps that association.
                        if (sensingPoint.AssociatedMachineryNode == this)
                        {
                            sensingPoint.AssociatedMachineryNode = null;
                        }
                    }
                }
            }
        }

        private void Initialize()
        {
            Points = new ItemCollection<IPoint>();
        }
    }
}
