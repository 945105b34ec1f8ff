/*
 * Defines the abstract base node of the configuration tree. It persists four properties (name,
 * auto-naming flag, description and disabled flag) through a definition table that is chained to
 * the base class table. It also derives the key, revision and activation state from the parent
 * chain. Most tree queries follow one pattern: a public method creates an empty list or set,
 * passes it to a protected recursive helper that walks GetChildren, and returns the filled result.
 * Children are added, removed and pasted either by reflection over collection-typed properties or
 * by typed RemoveReference overloads that record which nodes changed. The class is also its own
 * ICustomTypeDescriptor, wrapping each property descriptor with a resource manager taken from the
 * type that first declares that property.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Commands;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Status;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Resources;
using ch.AlraBex.Lantaria;
using System.Reflection;
using System.Resources;
using System.Text;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria.Common.Configuration
{
    public abstract partial class ConfigurationNode : ConfigurationNodeBase, ICustomTypeDescriptor
    {
        #region PersistanceDefinition
        /// <summary>
        /// Each entry pairs a persisted name with a getter and setter lambda over the property of
        /// the same name. The last constructor argument chains this table to
        /// ConfigurationNodeBase's definition, so members persisted at the base level are handled
        /// as well. ElementDefinition returns this table, so every subclass persists these four
        /// properties unless it overrides ElementDefinition.
        /// </summary>
        public static readonly PersistedElementDefinition<ConfigurationNode> PersistanceDefinition
            = new PersistedElementDefinition<ConfigurationNode>(
                nameof(ConfigurationNode),
                new IPropertyDefinition<ConfigurationNode>[] {
                    new ObjectDefinition<ConfigurationNode,string>(
                        "Name",
                        (conf) => conf.Name,
                        (conf,o) => conf.Name = o,
                        true),
                    new ObjectDefinition<ConfigurationNode,bool>(
                        "IsAutoNaming",
                        (conf) => conf.IsAutoNaming,
                        (conf,o) => conf.IsAutoNaming = o,
                        true),
                    new ObjectDefinition<ConfigurationNode,string>(
                        "Description",
                        (conf) => conf.Description,
                        (conf,o) => conf.Description = o,
                        true),
                    new ObjectDefinition<ConfigurationNode,bool>(
                        "IsDisabled",
                        (conf) => conf.IsDisabled,
                        (conf,o) => conf.IsDisabled = o,
                        true)},
                ConfigurationNodeBase.PersistanceDefinition);
        #endregion PersistanceDefinition

        /// <summary>
        /// A resource name key. GetSystemNodeResourceString takes such a name together with a
        /// resource Guid.
        /// </summary>
        protected const string SYSTEM_NODE_NAME_RESOURCE = "name";
        /// <summary>
        /// A second resource name key, used the same way as the one above with
        /// GetSystemNodeResourceString.
        /// </summary>
        protected const string SYSTEM_NODE_DESCRIPTION_RESOURCE = "desc";

        #region Fields
        /// <summary>
        /// Created in Initialize, which both constructors call, so it is never null after
        /// construction. EventEntities returns it directly, and GetEventEntity indexes it by
        /// definition id.
        /// </summary>
        private LantariaEventEntityCollection _eventEntities;
        /// <summary>
        /// Created in Initialize next to the event collection. StatusEntities exposes it, and
        /// AddStatusEntity is the only method here that fills it.
        /// </summary>
        private LantariaStatusEntityCollection _statusEntities;
        /// <summary>
        /// Caches the root configuration. Revision and GetRootNode fill it lazily, and GetRoot
        /// overwrites it every time Root is read. HandleParentChainChanged clears it, so a node
        /// that has been moved looks up its new root on the next access.
        /// </summary>
        private ICymeDorConfiguration _root;
        /// <summary>
        /// Built on the first read of AnalysisParameterEntities. FillAnalysisParameters therefore
        /// runs only once per node, and the same collection is returned on every later read.
        /// </summary>
        private AnalysisParameterEntityCollection _analysisParameters;

        #endregion Fields

        #region Property Access

        /// <summary>
        /// Each concrete subclass supplies this. Type returns it directly, and it identifies the
        /// node's kind for callers.
        /// </summary>
        protected abstract ConfigurationNodeType NodeType { get; }

        #region HardwareUserId
        /// <summary>
        /// Null by default. GetUserId passes it through FormatToUserId in the Hardware view, so a
        /// subclass that does not override it has no user id and is skipped when BuildFullUserId
        /// joins the dotted path.
        /// </summary>
        protected virtual string HardwareUserId
        {
            get { return null; }
        }
        #endregion HardwareUserId

        #endregion

        #region Overrides of ConfigurationNode

        /// <inheritdoc />
        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        [DependsOnProperty(nameof(IsAutoNaming))]
        [LocalizedDisplayName(typeof(Lantaria.Localization.Packages.Common.Base), "ConfigurationNode_Name")]
        public override string Name
        {
            get
            {
                // With auto-naming off, the stored value is returned trimmed, and a value never
                // set or set to null reads as an empty string. For example, a stored "  Pump 1 "
                // reads back as "Pump 1".
                if (!IsAutoNaming)
                    return GetValue<string>()?.Trim() ?? String.Empty;
                // With auto-naming on, the stored name is ignored and GetDefaultName decides. That
                // method throws NotSupportedException in this class, so any subclass whose
                // IsAutoNaming can become true must override it.
                return GetDefaultName();
            }
            // The setter stores the value untrimmed; trimming only happens on read. The stored
            // text is also kept while auto-naming is on and shows again once auto-naming is turned
            // off.
            set { SetValue(value);}
        }

        [LocalizedDisplayName(typeof(Lantaria.Localization.Packages.Common.Base), "ConfigurationNode_Description")]
        public override string Description
        {
            // Follows the same rule as Name: the value is trimmed on read and null becomes an
            // empty string.
            get { return GetValue<string>()?.Trim() ?? String.Empty; }
            set { SetValue(value); }
        }

        [LocalizedDisplayName(typeof(Lantaria.Localization.Packages.Common.Base), "Disabled")]
        public override bool IsDisabled
        {
            get { return GetValue<bool>(); }
            set { SetValue(value);}
        }

        public override int Revision
        {
            // Looks up the root once and keeps it in _root. A node that reaches no
            // ICymeDorConfiguration through its parents throws here, and that also makes Key throw
            // for such a node.
            get
            {
                if (_root == null)
                {
                    _root = Root;
                    if (_root == null)
                    {
                        throw new Exception(Resources.LantariaExceptionMessages.ADLLYCVHPX);
                    }
                }
                return _root.Revision;
            }
            // Assigned values are discarded; the revision always comes from the root
            // configuration.
            protected set
            {
            }
        }

        public override Uri Image
        {
            get
            {
                // Nodes at this level have no image.
                return null;
            }
        }

        /// <inheritdoc />
        public override ActivationState ActivationState
        {
            get
            {
                // Combines this node's disabled flag with the parent's activation state. The
                // parent computes its own state the same way, so an inactive node anywhere above
                // makes this one inherited-not-active. A node without a parent depends only on its
                // own flag.
                return DetermineActivationState(IsDisabled, Parent);
            }
        }

        public override bool IsActive
        {
            get
            {
                // Tests only the Active bit. DetermineActivationState returns Active alone exactly
                // when neither Disabled nor InheritedNotActive applies.
                return (ActivationState & ActivationState.Active) == ActivationState.Active;
            }
        }

        /// <inheritdoc cref="ConfigurationNodeBase.AnalysisParameterEntities"/>
        public override IDictionary<AnalysisParameterDefinition, IAnalysisParameterEntity> AnalysisParameterEntities
        {
            get
            {
                // Created on first access. FillAnalysisParameters lets a subclass add its entries
                // before the collection is cached.
                if (_analysisParameters == null)
                {
                    _analysisParameters = new AnalysisParameterEntityCollection();
                    FillAnalysisParameters(_analysisParameters);
                }
                return _analysisParameters;
            }
        }
        #endregion

        #region Additional Properties
        public virtual ICymeDorConfiguration Root
        {
            // Asks the parent for the root rather than resolving it here. A node without a parent
            // therefore has no root, which is what makes Revision throw for detached nodes.
            get { return GetRoot(Parent); }
        }

        public virtual IEnumerable<ConfigurationNodeType> SupportedPasteNodeTypes
        {
            get
            {
                // Empty by default, so CanPaste returns false for every format until a subclass
                // lists the node types it can paste.
                return Enumerable.Empty<ConfigurationNodeType>();
            }
        }
        #endregion

        #region Overrides of ConfigurationNodeBase

        public override GuidKey Key
        {
            // Combines Id with Revision. It therefore throws for a detached node, as Revision
            // does, and yields a different key whenever the root's revision changes.
            get { return new GuidKey(Id, Revision); }
        }

        public override ConfigurationNodeType Type
        {
            get { return NodeType; }
        }

        /// <summary>Gets the event entities of this <see cref="ConfigurationNode"/>.</summary>
        /// <value>A collection containing all the <see cref="LantariaEventEntity"/>s of this <see cref="ConfigurationNode"/>.</value>
        public override IEnumerable<ILantariaEventEntity> EventEntities
        {
            get { return _eventEntities; }
        }

        public override IEnumerable<ILantariaStatusEntity> StatusEntities
        {
            get { return _statusEntities; }
        }

        public override IEnumerable<ICommandEntity> CommandEntities
        {
            // There are no commands at this level; each read returns a new empty array.
            get { return new ICommandEntity[0]; }
        }

        public override bool IsHierarchicalEndPoint
        {
            // Only points and processing blocks count as end points of the hierarchy. Every other
            // node is treated as an intermediate level.
            get { return (this is IPoint || this is ProcessingBlock); }
        }

        /// <summary>Gets or sets a value indicating whether the name of this <see cref="ConfigurationNode"/> is automatically updated.</summary>
        /// <value>If <c>true</c> the name is automatically updated.</value>
        [LocalizedDisplayName(typeof(Lantaria.Localization.Clients.Common.Common), "Auto")]
        public sealed override bool IsAutoNaming
        {
            // Sealed so that every subclass reads and writes the flag through the same stored
            // value, which the Name getter checks.
            get
            {
                return GetValue<bool>();
            }
            set
            {
                SetValue(value);
            }
        }
        #endregion Overrides of ConfigurationNodeBase

        #region Constructors
        protected ConfigurationNode()
        {
            // Both constructors run Initialize. The entity collections and the three
            // user-generated events therefore exist before any subclass constructor body runs.
            Initialize();
        }

        /// <summary>
        /// Clone(ConfigCloneManager) finds this constructor by reflection. Every concrete subclass
        /// therefore needs a constructor that takes a single Guid.
        /// </summary>
        protected ConfigurationNode(Guid id)
            : base(id)
        {
            Initialize();
        }
        #endregion Constructors

        #region Overrides of ConfigurationNodeBase
        public override void RenewIds()
        {
            // Renews this node's ids first, then those of each non-null child. Each child recurses
            // in turn, so the whole subtree gets new ids.
            base.RenewIds();
            var children = new List<IConfigurationNode>();
            GetChildren(children);
            children.Where(n => n != null).ForEach(n => n.RenewIds());
        }

        public override object Clone()
        {
            // Definition-based cloning goes through the persisted property definitions, not
            // through CopyFrom.
            return this.CloneUsingDefinitions();
        }

        public override object Clone(ConfigCloneManager cloneManager)
        {
            // Create a new configuration node based on the current object
            ConstructorInfo constructor = GetType().GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(Guid) }, null);
            if (constructor == null)
            {
                // Raised when the runtime type has no constructor, public or not, that takes
                // exactly one Guid.
                throw new MissingMethodException("Missing constructor in type:'" + GetType().FullName + "' with parameter of type:'" + typeof(Guid).FullName + "'");
            }
            // The copy is built with the source's Id, so unlike a RenewIds call it keeps the same
            // identity.
            ConfigurationNode configurationNode = (ConfigurationNode)constructor.Invoke(new object[] { Id });
            // The pair is registered before CopyFrom runs, so the mapping already exists while the
            // copy's members are filled.
            cloneManager.Add(this, configurationNode); // remember the cloning mapping
            configurationNode.CopyFrom(this, cloneManager);
            return configurationNode;
        }

        public virtual void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            // At this level the method only forwards the request to every child, so the removal
            // reaches the whole subtree. Overrides add their own fields through the
            // RemoveReference overloads. Each child must be a ConfigurationNode, or the cast
            // throws.
            var children = new List<IConfigurationNode>();
            GetChildren(children);
            foreach (var child in children)
            {
                ((ConfigurationNode)child).RemoveReference(objToRemove, modifiedObjects);
            }
        }

        public override IEnumerable<IDataEntity> GetDataEntities()
        {
            // The HashSet drops duplicates when one entity is reachable by several paths. The
            // fresh Guid list stops the walk from visiting a node twice.
            var resultList = new HashSet<IDataEntity>();
            GetDataEntities(resultList, new List<Guid>());
            return resultList;
        }

        public override IEnumerable<ILantariaEventEntity> GetEventEntities()
        {
            // Same pattern as GetDataEntities, but the helper also adds each visited node's own
            // event entities.
            var resultList = new HashSet<ILantariaEventEntity>();
            GetEventEntities(resultList, new List<Guid>());
            return resultList;
        }

        public override IEnumerable<ILantariaStateEntity> GetStateEntities()
        {
            // Collects only children that are themselves state entities, as in the data entity
            // walk.
            var resultList = new HashSet<ILantariaStateEntity>();
            GetStateEntities(resultList, new List<Guid>());
            return resultList;
        }

        public override IEnumerable<ILantariaStatusEntity> GetStatusEntities()
        {
            // Same pattern as GetEventEntities, applied to each visited node's status entities.
            var resultList = new HashSet<ILantariaStatusEntity>();
            GetStatusEntities(resultList, new List<Guid>());
            return resultList;
        }


        public ILantariaEventEntity GetEventEntity(Guid definitionId)
        {
            // Looks up this node's own event entity by definition id; descendants are not
            // searched.
            return _eventEntities[definitionId];
        }

        public virtual void GetAllIds(List<Guid> list)
        {

            // Ids are added depth-first, and ones already present are skipped. A list that already
            // holds ids keeps them and gains no duplicates. For example, node A with children B
            // and C yields A, then B and its subtree, then C and its subtree.
            if (!list.Contains(Id))
            {
                list.Add(Id);
            }

            var children = new List<IConfigurationNode>();
            GetChildren(children);
            foreach (var child in children)
            {
                ((ConfigurationNode)child).GetAllIds(list);
            }
        }

        /// <summary>Adds the specified child oject to the collection contained within the current derived class which contains objects of the same type as the child object.</summary>
        /// <param name="childObj">An instance of the child object to add.</param>
        /// <returns>True if added to an existing collection, otherwise, false.</returns>
        public virtual bool AddChild(ConfigurationNode childObj)
        {
            // Finds the first public property whose type is ItemCollection,
            // LantariaObservableCollection or SlotCollection with an element type that accepts the
            // child. The order properties are returned in decides which collection wins when
            // several match.
            foreach (PropertyInfo itemProperty in GetType().GetProperties())
            {
                // Only generic property types are examined, and their generic definition must be
                // exactly one of the three collection types. A property typed as a non-generic
                // subclass of one of them is passed over.
                if (itemProperty.PropertyType.IsGenericType)
                {
                    Type propertyType = itemProperty.PropertyType.GetGenericTypeDefinition();
                    if (propertyType == typeof(ItemCollection<>))
                    {
                        // The declared element type must accept childObj. In this branch an
                        // exception thrown by Add propagates, whereas the other two branches turn
                        // it into false.
                        if (itemProperty.PropertyType.GetGenericArguments()[0].IsInstanceOfType(childObj))
                        {
                            object collection = itemProperty.GetValue(this, null);
                            // Add is resolved by name at runtime because the element type is only
                            // known by reflection.
                            collection.GetType().InvokeMember("Add", BindingFlags.InvokeMethod, null, collection, new object[] { childObj });
                            return true;
                        }
                    }
                    else if (propertyType == typeof(LantariaObservableCollection<>))
                    {
                        if (itemProperty.PropertyType.GetGenericArguments()[0].IsInstanceOfType(childObj))
                        {
                            object collection = itemProperty.GetValue(this, null);
                            try
                            {
                                collection.GetType().InvokeMember("Add", BindingFlags.InvokeMethod, null, collection, new object[] { childObj });
                                return true;
                            }
                            catch
                            {
                                // Any failure in Add is reported as false, and later matching
                                // properties are not tried.
                                return false;
                            }
                        }
                    }
                    else if (propertyType == typeof(SlotCollection<>))
                    {
                        if (itemProperty.PropertyType.GetGenericArguments()[0].IsInstanceOfType(childObj))
                        {
                            object collection = itemProperty.GetValue(this, null);
                            try
                            {
                                collection.GetType().InvokeMember("Add", BindingFlags.InvokeMethod, null, collection, new object[] { childObj });
                                return true;
                            }
                            catch
                            {
                                return false;
                            }
                        }
                    }
                }
            }
            // Reached when no property has a matching collection type and element type.
            return false;
        }

        /// <inheritdoc cref="ConfigurationNodeBase.AddChild"/>
        public override bool AddChild(IConfigurationNode childObj)
        {
            // Only ConfigurationNode children can go through the reflective add; any other
            // IConfigurationNode is rejected with NotSupportedException rather than false.
            ConfigurationNode node = childObj as ConfigurationNode;
            if (node != null)
            {
                return AddChild(node);
            }
            else
            {
                throw new NotSupportedException(Properties.Resources.ConfigurationNode_AddChild_InvalidNode);
            }
        }

        public override List<IPoint> GetPoints()
        {
            var points = new List<IPoint>();
            // Lists points depth-first, with this node first if it is itself a point. The visited
            // ids stop a node reached by two paths from adding its point twice.
            GetPoints(points, new List<Guid>());
            return points;
        }

        public override string GetUserId(ConfigurationView view)
        {
            // User ids exist only in the Hardware view; every other view gets null.
            if (!Equals(view, ConfigurationView.Hardware))
            {
                return null;
            }

            // Keeps only letters and digits. For example, a HardwareUserId of "AI-01 #2" becomes
            // "AI012", and one with no letters or digits becomes null.
            return FormatToUserId(HardwareUserId);
        }

        public override string GetName(ConfigurationView configurationView)
        {
            // The view is ignored; every view shows the same name.
            return Name;
        }

        public override ReadOnlyCollection<IConfigurationNode> GetParents()
        {
            var parents = new List<IConfigurationNode>();
            GetParents(parents);
            // The list holds at most two nodes: a point's associated machinery node first, then
            // Parent.
            return parents.AsReadOnly();
        }
        public override IConfigurationNode GetParent(ConfigurationView view)
        {
            var parents = new List<IConfigurationNode>();
            GetParents(parents);
            // Takes the first candidate visible in the given view. Because GetParents lists a
            // point's machinery node before Parent, a point's machinery owner wins whenever both
            // are visible.
            IConfigurationNode parent =
                parents
                    .OfType<ConfigurationNode>()
                    .FirstOrDefault(n => n.IsInView(view));
            // An LantariaConfiguration is accepted as parent only if it lists this node among its
            // children in that view. Otherwise the node is reported as having no parent there.
            if ((parent is LantariaConfiguration) && !parent.GetChildren(view).Contains(this))
                parent = null;
            return parent;
        }

        public override ReadOnlyCollection<IConfigurationNode> GetChildren()
        {
            var children = new List<IConfigurationNode>();
            GetChildren(children);
            return children.AsReadOnly();
        }

        public override ReadOnlyCollection<IConfigurationNode> GetChildren(ConfigurationView view)
        {
            var children = new List<IConfigurationNode>();
            GetChildren(children, view);
            // The parent has the last word on which children appear in this view. A node without a
            // parent returns the list unfiltered.
            Parent?.FilterChildren(this, children, view);
            return children.AsReadOnly();
        }

        public override ReadOnlyCollection<IConfigurationNode> GetOwnedChildren(ConfigurationView view)
        {
            var children = new List<IConfigurationNode>();
            GetOwnedChildren(children, view);
            // The owned children pass through the same parent filter as GetChildren(view).
            Parent?.FilterChildren(this, children, view);
            return children.AsReadOnly();
        }

        public override ReadOnlyCollection<IConfigurationNode> GetChildren(ConfigurationView view, params DeviceType[] hardwareTypes)
        {
            var children = new List<IConfigurationNode>();
            // With no hardware types the list stays empty. Calling with an empty params array
            // therefore returns no children at all, not every child.
            if (hardwareTypes.Length > 0)
            {
                GetChildren(children, view);

                // After RemoveAt(i), stepping i back keeps the loop on the element that moved into
                // slot i. Children that are not ConfigurationNodes are kept, and the list was
                // already filtered by the view.
                for (int i = 0; i < children.Count; i++)
                {
                    ConfigurationNode child = children[i] as ConfigurationNode;

                    if (child != null)
                    {
                        if (!child.IsInvolvedInDevice(hardwareTypes))
                        {
                            children.RemoveAt(i);
                            i--;
                        }
                    }
                }
            }
            Parent?.FilterChildren(this, children, view);
            return children.AsReadOnly();
        }

        public string GetFullUserId(ConfigurationView view)
        {
            var userId = GetUserId(view);

            // Returns null as soon as this node has no user id in the view, even when its
            // ancestors have one.
            if (string.IsNullOrEmpty(userId))
            {
                return null;
            }

            var builder = new StringBuilder();
            // Recurses to the topmost ancestor first, then appends non-empty ids downwards,
            // separated by dots. For example, a rack "R1", a card without an id and a channel "C3"
            // give "R1.C3".
            BuildFullUserId(this, builder, ".", view);

            return builder.Length > 0 ? builder.ToString() : null;
        }

        public override bool IsHidden(ConfigurationView view)
        {
            // Nodes at this level are never hidden in any view.
            return false;
        }

        public override void HandleParentChainChanged()
        {
            base.HandleParentChainChanged();
            // Clears the cached root after the parent chain changes, so the next Revision or
            // GetRootNode call resolves the root again.
            _root = null;
        }


        /// <summary>
        /// Specifies the default name that the <see cref="Name"/> property returns when <see cref="IsAutoNaming"/> is set to <c>true</c>.
        /// </summary>
        /// <returns>the default name of the node</returns>
        public override string GetDefaultName()
        {
            // Nodes at this level have no default name, so the Name getter throws whenever
            // auto-naming is on and a subclass has not overridden this.
            throw new NotSupportedException();
        }
        #endregion Overrides of ConfigurationNodeBase

        #region Virtual Methods
        protected virtual void GetParents(List<IConfigurationNode> parents)
        {
            // Only points have an associated machinery node. It is added before Parent, and
            // GetParent relies on that order.
            var owner = (this as IPoint)?.AssociatedMachineryNode;
            if (owner != null)
            {
                parents.Add(owner);
            }

            if (Parent != null)
            {
                parents.Add(Parent);
            }
        }

        protected virtual void GetChildren(List<IConfigurationNode> children, ConfigurationView view)
        {
            // Gathers all children first, then removes those not in the view. Any child that is
            // not a ConfigurationNode throws NotSupportedException.
            GetChildren(children);
            for (int i = 0; i < children.Count; i++)
            {
                ConfigurationNode child = children[i] as ConfigurationNode;
                if (child != null)
                {
                    if (!child.IsInView(view))
                    {
                        children.RemoveAt(i);
                        i--;
                    }
                }
                else
                {
                    throw new NotSupportedException();
                }
            }
        }

        /// <summary>
        /// Gets a filtered children <see cref="ConfigurationNode"/>s collection for the specified <paramref name="view"/> and only the node <i>owned</i> by this one.
        /// </summary>
        /// <param name="children">The list of children where to add the filtered children.</param>
        /// <param name="view">the specified <see cref="ConfigurationView"/></param>
        protected virtual void GetOwnedChildren(List<IConfigurationNode> children, ConfigurationView view)
        {
            // By default every child visible in the view counts as owned; overrides can narrow the
            // set.
            GetChildren(children, view);
        }

        protected override IConfigurationRootNode GetRootNode()
        {
            // Caches the root the same way Revision does, but returns null instead of throwing for
            // a node without a root.
            if (_root == null)
            {
                _root = Root;
            }
            return _root;
        }

        protected virtual bool IsInView(ConfigurationView view)
        {
            // In the Machinery view, every point is visible in its own right.
            if (view.Equals(ConfigurationView.Machinery))
            {
                if (this is IPoint)
                {
                    return true;
                }
            }

            // Otherwise a node is visible only if some descendant is. At this level a node without
            // children is not in view. For example, a group whose only child is a point shows in
            // the Machinery view, but an empty group does not.
            var children = new List<IConfigurationNode>();
            GetChildren(children);
            foreach (var child in children)
            {
                var configNode = child as ConfigurationNode;
                if (configNode != null)
                {
                    if (configNode.IsInView(view))
                    {
                        return true;
                    }
                }
                else
                {
                    throw new NotSupportedException();
                }
            }
            return false;
        }

        protected virtual void GetDevices(List<DeviceType> devices)
        {
            // Only collects from descendants; at this level the list grows only through overrides.
            // A child that is not a ConfigurationNode throws.
            var children = new List<IConfigurationNode>();
            GetChildren(children);
            foreach (var child in children)
            {
                var configNode = child as ConfigurationNode;
                if (configNode != null)
                {
                    configNode.GetDevices(devices);
                }
                else
                {
                    throw new NotSupportedException();
                }
            }
        }

        protected virtual void GetDataTypes(List<DataType> dataTypes)
        {
            // Same recursion as GetDevices, for data types, with the same NotSupportedException
            // for foreign children.
            var children = new List<IConfigurationNode>();
            GetChildren(children);
            foreach (var child in children)
            {
                var configNode = child as ConfigurationNode;
                if (configNode != null)
                {
                    configNode.GetDataTypes(dataTypes);
                }
                else
                {
                    throw new NotSupportedException();
                }
            }
        }

        protected virtual void GetDataEntities(HashSet<IDataEntity> entities, List<Guid> doneNodes)
        {
            // The id is marked only after the children list is fetched, but before any recursion.
            // A cycle that leads back here therefore stops at the check above.
            if (doneNodes.Contains(Id))
            {
                return;
            }
            var children = new List<IConfigurationNode>();
            GetChildren(children);
            doneNodes.Add(Id);

            // visit direct children
            foreach (IDataEntity child in children.OfType<IDataEntity>())
            {
                // Only direct children that are themselves data entities are added. A node is
                // never added by its own call, only by its parent's, so the starting node itself
                // is never included.
                entities.Add(child);
            }
            // visit children
            foreach (var child in children)
            {
                var xmsconfnode = child as ConfigurationNode;
                // Children that are not ConfigurationNodes are skipped quietly here, unlike in
                // GetChildren(view), which throws.
                xmsconfnode?.GetDataEntities(entities, doneNodes);
            }
        }

        protected void GetStateEntities(HashSet<ILantariaStateEntity> entities, List<Guid> doneNodes)
        {
            if (doneNodes.Contains(Id))
            {
                return;
            }
            var children = new List<IConfigurationNode>();
            GetChildren(children);
            doneNodes.Add(Id);

            // visit direct children
            foreach (ILantariaStateEntity child in children.OfType<ILantariaStateEntity>())
            {
                // As in the data entity walk, only children that implement the state interface are
                // collected, and the starting node itself is excluded.
                entities.Add(child);
            }

            // visit children
            foreach (var child in children)
            {
                var xmsconfnode = child as ConfigurationNode;
                xmsconfnode?.GetStateEntities(entities, doneNodes);
            }
        }

        protected void GetEventEntities(HashSet<ILantariaEventEntity> entities, List<Guid> doneNodes)
        {
            if (doneNodes.Contains(Id))
            {
                return;
            }
            // visit current node entities
            foreach (ILantariaEventEntity child in EventEntities)
            {
                // Unlike the data and state walks, this walk takes the node's own EventEntities.
                // Every visited node therefore contributes the three user-generated events from
                // Initialize unless they were cleared.
                entities.Add(child);
            }
            doneNodes.Add(Id);

            var children = new List<IConfigurationNode>();
            GetChildren(children);

            // visit children
            foreach (var child in children)
            {
                var xmsconfnode = child as ConfigurationNode;
                xmsconfnode?.GetEventEntities(entities, doneNodes);
            }
        }

        protected void GetStatusEntities(HashSet<ILantariaStatusEntity> entities, List<Guid> doneNodes)
        {
            if (doneNodes.Contains(Id))
            {
                return;
            }
            // visit current node entities
            foreach (ILantariaStatusEntity child in StatusEntities)
            {
                // Takes the node's own status entities, which stay empty unless AddStatusEntity
                // was called.
                entities.Add(child);
            }
            doneNodes.Add(Id);

            var children = new List<IConfigurationNode>();
            GetChildren(children);

            // visit children
            foreach (var child in children)
            {
                var xmsconfnode = child as ConfigurationNode;
                xmsconfnode?.GetStatusEntities(entities, doneNodes);
            }
        }

        protected virtual void GetPoints(List<IPoint> points, List<Guid> doneNodes)
        {
            if (doneNodes.Contains(Id))
            {
                return;
            }

            var point = this as IPoint;
            if (point != null)
            {
                // A node that is a point adds itself before its children are visited.
                points.Add(point);
            }

            doneNodes.Add(Id);

            var children = new List<IConfigurationNode>();
            GetChildren(children);
            foreach (IConfigurationNode child in children)
            {
                var xmsnode = child as ConfigurationNode;
                xmsnode?.GetPoints(points, doneNodes);
            }
        }

        /// <summary>Gathers the created analysisParameters and adds it to the specified list.</summary>
        /// <param name="analysisParameters">The object to store the analysisParameters.</param>
        protected virtual void FillAnalysisParameters(AnalysisParameterEntityCollection analysisParameters)
        {
            // override to enrich
        }
        #endregion Virtual Methods

        #region Methods
        protected bool CanPaste(string formatName)
        {
            ConfigurationNodeType objType;
            Guid objTypeId;
            // The format name must be the Guid string of a known node type. Any other string, or
            // an unknown id, gives false.
            if (!Guid.TryParse(formatName, out objTypeId))
            {
                return false;
            }
            if (!ConfigurationNodeType.TryGetConfigurationNodeType(objTypeId, out objType))
            {
                return false;
            }
            // True when the parsed type matches any of the supported types by Is, so an empty
            // SupportedPasteNodeTypes always gives false.
            return SupportedPasteNodeTypes.Any(nt => objType.Is(nt));
        }

        protected void Paste(object obj)
        {
            var child = obj as ConfigurationNode;
            if (child == null)
            {
                throw new InvalidOperationException(Properties.Resources.ConfigurationNode_Paste_InvalidObj);
            }
            // Stores the name built from the DefaultCopyName format with the old name as its
            // argument. If the child has auto-naming on, the getter still returns the default
            // name, so the new stored text is not shown.
            child.Name = string.Format(ch.AlraBex.Lantaria.Properties.Resources.DefaultCopyName, child.Name);
            // Fails when no collection-typed property on this node accepts the child's type, or
            // when its Add throws.
            if (!AddChild(child))
            {
                // should not happen as soon as only pasteable objects can be pasted
                throw new InvalidOperationException(Properties.Resources.ConfigurationNode_Paste_InvalidOper);
            }
        }

        protected void PasteSettings(object sourceObj)
        {
            // The source must be an instance of this node's runtime type or of a type derived from
            // it.
            if (!GetType().IsInstanceOfType(sourceObj))
            {
                throw new InvalidOperationException(Properties.Resources.ConfigurationNode_Paste_InvalidSource);
            }
            var children = new List<IConfigurationNode>();
            GetChildren(children);

            // remove all children reference from this
            children.OfType<ConfigurationNode>().ForEach(c =>
            {
                // A fresh list is used for each child and then discarded, so the nodes changed by
                // the removal are not reported.
                var modifiedObjects = new List<ConfigurationNode>();
                RemoveReference(c, modifiedObjects);
            });

            // IsAutoNaming is excluded by default, so the target keeps its own auto-naming mode
            // while its other persisted properties are copied from the source.
            var excludedProperties = GetCopyPasteExcludedProperties();

            // copy the node
            this.CopyUsingDefinitions((ConfigurationNode)sourceObj, excludedProperties);
        }

        protected virtual IEnumerable<string> GetCopyPasteExcludedProperties()
        {
            return new[] { nameof(IsAutoNaming) };
        }

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);
            // Reports an ActivationError when the name is longer than 160 characters or the
            // description is longer than 1000. The rule set in GetValidationRules gives the same
            // limits only Warning level.
            this.ValidateProperty(m => m.Name, ValidationResultLevel.ActivationError, new Guid(Properties.Resources.ConfigurationNode_NULL_NAME), Resources.LantariaExceptionValidationMessages.MGCIWVGBGV, new StringLengthValidator<ConfigurationNodeBase>(null, 160), results);
            this.ValidateProperty(m => m.Description, ValidationResultLevel.ActivationError, new Guid(Properties.Resources.ConfigurationNode_TOO_LONG_NAME), Resources.LantariaExceptionValidationMessages.EWBBPOXIDU, new StringLengthValidator<ConfigurationNodeBase>(null, 1000), results);
        }

        protected void AddEventEntity(ILantariaEventEntity eventEntity)
        {
            // Both entity collections exist from construction on, so these helpers need no null
            // checks.
            _eventEntities.Add(eventEntity);
        }

        protected void ClearEventEntities()
        {
            _eventEntities.Clear();
        }

        protected void AddStatusEntity(ILantariaStatusEntity statusEntity)
        {
            _statusEntities.Add(statusEntity);
        }

        protected virtual void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            // The Id is overwritten as well, so the copy keeps the source's identity.
            Id = sourceNode.Id;
            Name = sourceNode.Name;
            Description = sourceNode.Description;
            // Name is read from the source before the flag is copied. An auto-named source
            // therefore hands over its computed default name as the stored text.
            IsAutoNaming = sourceNode.IsAutoNaming;
            IsDisabled = sourceNode.IsDisabled;
        }

        protected static string GetSystemNodeResourceString(Guid resourceId, string resourceName)
        {
            // Looked up in the resources of ConfigurationDatabase.dll by id and name. A missing
            // string becomes an empty string, never null.
            var storedValue = LantariaResourceHelper.GetString(new LantariaResourceIdentifier("ConfigurationDatabase.dll", resourceId, resourceName));
            if (storedValue == null)
            {
                storedValue = String.Empty;
            }
            return storedValue;
        }

        protected void GetEventNames(List<string> eventNames)
        {
            // Adds names in enumeration order, skipping any already in the list, including names
            // the caller put there beforehand.
            foreach (var eventEntity in EventEntities)
            {
                var eventName = eventEntity.Name;
                if (!eventNames.Contains(eventName))
                {
                    eventNames.Add(eventName);
                }
            }
        }

        /// <summary>Determines the activation state to apply using the disable state and the parental activation state.</summary>
        /// <param name="isDisabled">state to take into account.</param>
        /// <param name="dependents">dependent nodes</param>
        /// <returns>the combied activation state</returns>
        protected static ActivationState DetermineActivationState(bool isDisabled, params IConfigurationNode[] dependents)
        {
            // Starts with no flags set. For example, a disabled node under an inactive parent gets
            // Disabled together with InheritedNotActive, while an enabled node whose dependents
            // are all active gets Active.
            ActivationState superiorState = 0;
            // A dependent counts when all NotActive bits are set in its state; null dependents are
            // ignored.
            if (dependents.Where(d => d != null).Select(d => d.ActivationState).ToArray().Count(s => (s & ActivationState.NotActive) == ActivationState.NotActive) > 0)
            {
                superiorState |= ActivationState.InheritedNotActive;
            }
            if (isDisabled)
            {
                superiorState |= ActivationState.Disabled;
            }
            return superiorState == 0 ? ActivationState.Active : superiorState;
        }

        [Obsolete("This method should not be used for new code. This method must be removed when all properties will use GetValue and SetValue", false)]
        protected void SetChildNode<TChild, TParent>(ref TChild child, TChild newValue, Func<TChild, TParent> get, Action<TChild, TParent> set)
            where TParent : class
            where TChild : class
        {
            // This node must also be a TParent, because the back-reference that set writes is of
            // that type.
            var me = this as TParent;
            if (me == null)
            {
                throw new InvalidOperationException();
            }
            var oldConfigNodeChild = child as IConfigurationNodeChild;
            // The old child is detached only if its Parent is this node, so a child that has
            // already been moved elsewhere keeps its new parent.
            if (oldConfigNodeChild != null && oldConfigNodeChild.Parent == this)
            {
                oldConfigNodeChild.Parent = null;
            }


            var newConfigNodeChild = newValue as IConfigurationNodeChild;
            if (newConfigNodeChild != null && newConfigNodeChild.Parent != this)
            {
                newConfigNodeChild.Parent = this;
            }

            // Clears the old child's back-reference only if it pointed here, then assigns the new
            // child and points its back-reference here unless it already does. Replacing A with B
            // leaves A's back-reference null and B's pointing to this node.
            if (child != null && get(child) == me)
                set(child, null);
            child = newValue;
            if (child != null && get(child) != me)
                set(child, me);
        }
        #endregion Methods

        #region Collections

        /// <summary>The <see cref="ItemCollection{T}"/> is set and linked to the new parent. Shouldn't be called on multiple object, transfert the links to the old object.</summary>
        /// <typeparam name="T">The type of the collection.</typeparam>
        /// <param name="collection">The property of the current parent.</param>
        /// <param name="newCollection">The property of the new parent, where the linker will be linked.</param>
        /// <param name="setLink">The setter to link the two object.</param>
        /// <param name="delLink">The setter to reset the variable state.</param>
        protected void SetItemCollection<T>(ref ItemCollection<T> collection, ItemCollection<T> newCollection, ItemHandler setLink, ItemHandler delLink) where T : IConfigurationNode
        {
            // Unhooks the old collection's linkers before it is replaced, so the old collection no
            // longer calls these handlers. Either collection may be null.
            collection?.ClearLinkers();
            collection = newCollection;
            collection?.SetLinkers(setLink, delLink);
        }
        #endregion Collections

        #region References
        protected void RemoveReference<T>(ref T field, ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects) where T : class
        {
            // The field is cleared only when objToRemove has the field's type and equals its
            // value. This node is recorded in modifiedObjects at most once.
            if (objToRemove is T && field != null)
            {
                if (Equals(field, objToRemove))
                {
                    field = null;
                    if (!modifiedObjects.Contains(this))
                    {
                        modifiedObjects.Add(this);
                    }
                }
            }
        }

        protected void RemoveReference<T>(ItemCollection<T> collection, ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects) where T : class, IConfigurationNode
        {
            bool removed = false;
            T obj = objToRemove as T;
            // Membership is checked by Id, then the object is removed; a different object with an
            // unknown Id leaves the collection unchanged.
            if (obj != null && collection.Contains(obj.Id))
            {
                collection.Remove(obj);
                removed = true;
            }
            if (removed && !modifiedObjects.Contains(this))
            {
                modifiedObjects.Add(this);
            }
        }

        protected void RemoveReference<T>(LantariaObservableCollection<T> collection, ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects) where T : class, IConfigurationNode
        {
            bool removed = false;
            T obj = objToRemove as T;
            // Matches by Id through a linear scan, then removes the object itself. This node is
            // marked modified once Remove has been called, whatever its result.
            if (obj != null && collection.Any(c => c.Id.Equals(objToRemove.Id)))
            {
                collection.Remove(obj);
                removed = true;
            }
            if (removed && !modifiedObjects.Contains(this))
            {
                modifiedObjects.Add(this);
            }
        }

        protected void RemoveReference<T>(SlotCollection<T> collection, IConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects) where T : class, IConfigurationNode, ISlotElement
        {
            // There are two cases. An element stored in a slot empties that slot, and the slot,
            // not this node, is recorded as modified. A slot passed directly is removed from the
            // collection, and this node is recorded.
            var obj = objToRemove as T;
            if (obj != null)
            {
                var slot = collection.FirstOrDefault(i => Equals(i.Object, obj));
                if (slot != null)
                {
                    slot.Object = null;
                    if (!modifiedObjects.Contains(slot))
                    {
                        modifiedObjects.Add(slot);
                    }
                }
            }
            else
            {
                var slot = objToRemove as Slot<T>;
                if (slot != null)
                {
                    if (collection.Remove(slot))
                    {
                        if (!modifiedObjects.Contains(this))
                        {
                            modifiedObjects.Add(this);
                        }
                    }
                }
            }
        }
        #endregion References

        #region Physical values
        protected PhysicalValue GetMatchingPhysicalValue(PhysicalValue originalValue, PhysicalQuantity quantity, Func<PhysicalQuantity, PhysicalValue> defaultValueGetter)
        {
            // Without an original value, the quantity's default is used, rounded to significant
            // digits. Without a quantity, the result is null.
            if (originalValue == null)
            {
                if (quantity != null)
                {
                    return defaultValueGetter(quantity)?.RoundSignificantDigits();
                }
                return null;
            }

            // The original is kept only when its unit belongs to the quantity's units group. For
            // example, a length value checked against a pressure quantity is replaced by the
            // pressure default.
            if (quantity != null && !originalValue.Unit.UnitsGroup.Equals(quantity.UnitsGroup))
            {
                return defaultValueGetter(quantity)?.RoundSignificantDigits();
            }

            // Even a matching value comes back rounded to significant digits, so the caller never
            // gets the unrounded original.
            return originalValue.RoundSignificantDigits();
        }
        #endregion Physical values

        #region Private methods
        private void Initialize()
        {
            // The collections must exist before AddEventEntity is called in the lines below.
            _eventEntities = new LantariaEventEntityCollection(this);
            _statusEntities = new LantariaStatusEntityCollection(this);
            AddEventEntity(new LantariaUserGeneratedEventEntity(this, LantariaUserGeneratedEventDefinitionsProvider.MachineUserGeneratedEvent));
            AddEventEntity(new LantariaUserGeneratedEventEntity(this, LantariaUserGeneratedEventDefinitionsProvider.DeviceUserGeneratedEvent));
            AddEventEntity(new LantariaUserGeneratedEventEntity(this, LantariaUserGeneratedEventDefinitionsProvider.SystemUserGeneratedEvent));
            // Every node registers with the validation registry singleton during construction.
            ConfigurationValidationRegistry.Instance.RegisterNode(this);
            // The initial stored name is the localized display name of the runtime class. It stays
            // until something assigns Name.
            Name = LantariaLocalizationHelper.GetClassDisplayName(GetType());
        }

        private ICymeDorConfiguration GetRoot(IConfigurationNode node)
        {
            // A node without a parent yields null; this is what Revision treats as a detached
            // node.
            if (node == null)
                return null;
            // Asks the parent for its root instead of walking up from here. A parent whose root is
            // not an ICymeDorConfiguration yields null.
            _root = node.Root as ICymeDorConfiguration;
            return _root;
        }

        private static string FormatToUserId(string value)
        {
            // only retain the alphanumeric characters
            if (value != null)
            {
                // Keeps only letters and digits, so "Ch-1 A" becomes "Ch1A".
                value = new string(value.Where(char.IsLetterOrDigit).ToArray());
            }

            return !string.IsNullOrEmpty(value) ? value : null;
        }

        private static void BuildFullUserId(IConfigurationNode configurationNode, StringBuilder builder, string separator, ConfigurationView view)
        {
            // Recurses into the parent before appending, so ids come out root-first. The separator
            // goes only between non-empty ids.
            var parent = configurationNode.GetParent(view);
            if (parent != null)
            {
                BuildFullUserId(parent, builder, separator, view);
            }
            var userId = configurationNode.GetUserId(view);
            if (!string.IsNullOrEmpty(userId))
            {
                if (builder.Length > 0)
                {
                    builder.Append(separator);
                }
                builder.Append(userId);
            }
        }
        #endregion
        /// <inheritdoc />
        public override string SerializationDisplayedIdentifier
        {
            get
            {
                IEnumerable<IConfigurationNode> identifiers;
                // Builds the hierarchy string in the Hardware view and discards the identifiers
                // returned through the out parameter.
                return this.GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out identifiers);
            }
        }

        #region ICustomTypeDescriptor Implementation

        AttributeCollection ICustomTypeDescriptor.GetAttributes()
        {
            // Type-level lookups use the runtime type. Only properties go through localization.
            return TypeDescriptor.GetAttributes(GetType());
        }

        string ICustomTypeDescriptor.GetClassName()
        {
            return TypeDescriptor.GetClassName(GetType());
        }

        string ICustomTypeDescriptor.GetComponentName()
        {
            return TypeDescriptor.GetComponentName(GetType());
        }

        TypeConverter ICustomTypeDescriptor.GetConverter()
        {
            return TypeDescriptor.GetConverter(GetType());
        }

        EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(GetType());
        }

        PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(GetType());
        }

        object ICustomTypeDescriptor.GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(GetType(), editorBaseType);
        }

        EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(GetType(), attributes);
        }

        EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
        {
            return TypeDescriptor.GetEvents(GetType());
        }

        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
        {
            // Routed through the virtual GetProperties, so subclasses can change which descriptors
            // a property grid sees.
            return GetProperties(attributes);
        }

        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
        {
            return GetProperties();
        }

        object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
        {
            // Every property belongs to this node itself.
            return this;
        }

        public static PropertyDescriptorCollection GetLocalizedProperties(Type type, Attribute[] attributes)
        {
            // These static helpers localize the properties of any type, without needing an
            // instance.
            return LocalizeProperties(TypeDescriptor.GetProperties(type, attributes));
        }
        public static PropertyDescriptorCollection GetLocalizedProperties(Type type)
        {
            return LocalizeProperties(TypeDescriptor.GetProperties(type));
        }

        protected virtual PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            return GetLocalizedProperties(GetType(), attributes);
        }

        protected virtual PropertyDescriptorCollection GetProperties()
        {
            return GetLocalizedProperties(GetType());
        }

        private static PropertyDescriptorCollection LocalizeProperties(PropertyDescriptorCollection collection)
        {
            // The array holds one wrapper per descriptor, in the collection's order.
            PropertyDescriptor[] properties = new PropertyDescriptor[collection.Count];

            // optimize resourceManager lookup
            Dictionary<Type, ResourceManager> resourceManagers = new Dictionary<Type, ResourceManager>();

            int i = 0;
            foreach (PropertyDescriptor property in collection)
            {
                // Resource managers are cached per declaring type only for the duration of one
                // call. For example, ten properties declared on two types create two managers.
                var declaringType = GetDeclaringType(property);

                if (!resourceManagers.ContainsKey(declaringType))
                {
                    resourceManagers.Add(declaringType, GetResourceManager(declaringType));
                }

                properties[i] = new LantariaPropertyDescriptor(property, resourceManagers[declaringType], declaringType);
                i++;
            }

            return new PropertyDescriptorCollection(properties);
        }

        private static Type GetDeclaringType(PropertyDescriptor propertyDescriptor)
        {
            Type result = propertyDescriptor.ComponentType;
            // Walks up the base types while the base still exposes a public instance property with
            // the same name and type. It stops at the highest such type, so an overridden property
            // is localized with the resources of the type that declared it first.
            while (result.BaseType != null && result != typeof(object) && result.BaseType.GetProperty(propertyDescriptor.Name, BindingFlags.Instance | BindingFlags.Public, null, propertyDescriptor.PropertyType, System.Type.EmptyTypes, null) != null)
            {
                result = result.BaseType;
            }
            return result;
        }

        private static ResourceManager GetResourceManager(Type type)
        {
            // Uses a static ResourceManager property when the type has one that returns a
            // ResourceManager, as generated resource classes do.
            PropertyInfo property = type.GetProperty("ResourceManager", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(ResourceManager), System.Type.EmptyTypes, null);
            if (property != null && property.CanRead)
            {
                if (property.GetValue(null, null) is ResourceManager value)
                {
                    return value;
                }
            }
            // Otherwise falls back to a ResourceManager built from the type, which looks for
            // resources named after that type in its assembly.
            return new ResourceManager(type);
        }

        #endregion
        /// <inheritdoc />
        public override ValidationRuleSet GetValidationRules()
            => new ValidationRuleSet(
                GetType(),
                new StringEmptyValidationRule<ConfigurationNode>(
                    ValidationResultLevel.ActivationError,
                    conf => conf.Name),
                new StringLengthValidationRule<ConfigurationNode>(
                    ValidationResultLevel.Warning,
                    conf => conf.Name,
                    0,
                    160),
                new StringLengthValidationRule<ConfigurationNode>(
                    ValidationResultLevel.Warning,
                    conf => conf.Description,
                    0,
                    1000)
            );
    }
}
