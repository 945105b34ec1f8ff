/*
 * Provides the common base for configuration tree nodes: it stores Id and Parent as tracked
 * values, links owned children to this node, and forwards property and collection changes to the
 * configuration hooks service. Setters pass through HandleBeforeNewValueSet, which detaches the
 * old value, and HandleAfterNewValueSet, which attaches the new one. Observable collections report
 * through OnObservableCollectionChanged, and item collections call back through linkers set in
 * HandleNewValueSet. Ownership and hook visibility come from the node's persisted element
 * definition. Validation, view gathering and device checks recurse through the child accessors
 * that subclasses implement.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Commands;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hook;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Status;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Service;
using ch.AlraBex.Lantaria.UndoRedo;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
#pragma warning disable CS1591
namespace ch.AlraBex.Lantaria.Common.Configuration
{
    /// <summary>
    /// Subclasses supply child lists, names and entity collections, while this base keeps the
    /// shared wiring of parent links, hooks and change notifications.
    /// </summary>
    public abstract class ConfigurationNodeBase : UndoableBase, IConfigurationNode
    {
        /// <summary>
        /// Event that will be raised when one or more children added or removed.
        /// </summary>
        public event NotifyCollectionChangedEventHandler ChildrenCollectionChanged;

        #region Hook

        /// <summary>
        /// Yields at most one hook, which is the registered hooks service itself. It yields nothing
        /// when the service provider is not initialized or has no such service, and in that case
        /// the hook helpers below do nothing. The service is looked up again on every read.
        /// </summary>
        protected IEnumerable<IConfigurationHook> Hooks
        {
            get
            {
                IConfigurationHooksService hooksService = null;
                if (GenericServiceProvider.Instance.IsInitialized)
                {
                    hooksService = GenericServiceProvider.Instance.GetService<IConfigurationHooksService>();
                }
                if (hooksService == null)
                {
                    return Enumerable.Empty<IConfigurationHooksService>();
                }

                return new[]
                {
                    hooksService
                };
            }
        }

        #endregion
        #region Overrides of TrackableObject<Guid>

        /// <summary>
        /// A node is tracked only when its root is, and a node without a root reports false.
        /// </summary>
        public override bool MustBeTracked => GetRootNode()?.MustBeTracked ?? false;

        #endregion
        #region IGenericObject Members

        /// <summary>
        /// Defaults to the static PersistanceDefinition, which holds no property definitions.
        /// Unless a subclass overrides this, IsOwner returns false and IsPropertyExcluded returns
        /// true for every property.
        /// </summary>
        public virtual IElementDefinition ElementDefinition => PersistanceDefinition;

        public virtual Guid Id
        {
            get => GetValue<Guid>(ResourceStrings.Get(35856));
            set => SetValue(value, ResourceStrings.Get(33680));
        }

        #endregion
        #region IConfigurationNode Members

        IConfigurationRootNode IConfigurationNode.Root => GetRootNode();

        public virtual IConfigurationNode Parent
        {
            get => GetValue<IConfigurationNode>(ResourceStrings.Get(33389));
            set => SetValue(value, ResourceStrings.Get(33522));
        }

        public abstract string SerializationDisplayedIdentifier { get; }

        public abstract bool IsAutoNaming { get; set; }

        public abstract int Revision { get; protected set; }

        [LocalizedDisplayName(typeof(Base), "ConfigurationNode_Name")]
        public abstract string Name { get; set; }

        [LocalizedDisplayName(typeof(Base), "ConfigurationNode_Description")]
        public abstract string Description { get; set; }

        public abstract ConfigurationNodeType Type { get; }

        public abstract GuidKey Key { get; }

        public abstract ActivationState ActivationState { get; }

        public abstract bool IsActive { get; }

        public abstract bool IsDisabled { get; set; }

        public abstract IEnumerable<ILantariaEventEntity> EventEntities { get; }

        public abstract IEnumerable<ILantariaStatusEntity> StatusEntities { get; }

        public abstract IEnumerable<ICommandEntity> CommandEntities { get; }

        public abstract IDictionary<AnalysisParameter.AnalysisParameterDefinition, AnalysisParameter.IAnalysisParameterEntity> AnalysisParameterEntities { get; }

        public abstract bool IsHierarchicalEndPoint { get; }
        public abstract Uri Image { get; }

        #endregion

        /// <summary>
        /// Stores a freshly generated Guid directly through SetValue, so an overridden Id setter is
        /// not involved here.
        /// </summary>
        protected ConfigurationNodeBase()
        {
            SetValue(Guid.NewGuid(), ResourceStrings.Get(34243));
        }

        /// <summary>
        /// Goes through the virtual Id setter, so a subclass override of it runs before the
        /// subclass constructor body.
        /// </summary>
        protected ConfigurationNodeBase(Guid id)
        {
            Id = id;
        }

        #region ICloneable Members

        public abstract object Clone();

        #endregion

        #region ILantariaCloneable Members

        public abstract object Clone(ConfigCloneManager cloneManager);

        #endregion

        #region IConfigurationValidable Members

        /// <summary>
        /// Validate whether the node is fully compliant with all configuration requirements.
        /// </summary>
        /// <returns>Result of validation</returns>
        [Obsolete]
        public ValidationResultCollection Validate()
        {
            // Gathers results from this node and its active subtree into a new collection.
            var results = new ValidationResultCollection();
            Validate(results);
            return results;
        }

        [Obsolete]
        public void Validate(ValidationResultCollection results)
        {
            // An inactive node is skipped together with its whole subtree, so its children are not
            // visited even if they are active themselves.
            if (IsActive)
            {
                ValidateNode(results);

                foreach (var child in (this as IConfigurationNode).GetChildren())
                {
                    child.Validate(results);
                }
            }
        }

        #endregion

        #region IConfigurationValidable Members

        public abstract ValidationRuleSet GetValidationRules();

        #endregion

        #region ILantariaConfigurationNode Members

        public abstract System.Collections.ObjectModel.ReadOnlyCollection<IConfigurationNode> GetChildren();
        public abstract System.Collections.ObjectModel.ReadOnlyCollection<IConfigurationNode> GetChildren(ConfigurationView view);
        public abstract System.Collections.ObjectModel.ReadOnlyCollection<IConfigurationNode> GetOwnedChildren(ConfigurationView view);
        public abstract System.Collections.ObjectModel.ReadOnlyCollection<IConfigurationNode> GetChildren(ConfigurationView view, params DeviceType[] hardwareTypes);

        public abstract List<IPoint> GetPoints();
        public abstract bool AddChild(IConfigurationNode childObj);
        public abstract string GetUserId(ConfigurationView view);
        public abstract IEnumerable<IDataEntity> GetDataEntities();
        public abstract IEnumerable<ILantariaEventEntity> GetEventEntities();
        public abstract IEnumerable<Items.States.ILantariaStateEntity> GetStateEntities();
        public abstract IEnumerable<ILantariaStatusEntity> GetStatusEntities();
        public abstract bool IsHidden(ConfigurationView view);
        public abstract IConfigurationNode GetParent(ConfigurationView view);
        /// <summary>
        /// Must only be called in update children collection
        /// </summary>
        /// <param name="children"></param>
        protected abstract void GetChildren(List<IConfigurationNode> children);
        public abstract string GetDefaultName();
        public abstract string GetName(ConfigurationView configurationView);
        public abstract System.Collections.ObjectModel.ReadOnlyCollection<IConfigurationNode> GetParents();
        protected abstract IConfigurationRootNode GetRootNode();

        #endregion

        public virtual void FilterChildren(IConfigurationNode child, List<IConfigurationNode> subChildren, ConfigurationView view)
        {
            // The default defers to the parent, so filtering is decided by the nearest ancestor
            // that overrides this. At a node with no parent, nothing is filtered.
            Parent?.FilterChildren(child, subChildren, view);
        }

        /// <summary> 
        /// Creates a new ID for this object.
        /// </summary>
        public virtual void RenewIds()
        {
            // Renews only this node's Id, and children keep theirs unless an override renews them.
            Id = Guid.NewGuid();
        }

        public Items.States.ILantariaStateEntity GetStateEntity(Guid definitionId)
        {
            // Scans only the direct children for the first state entity with this definition id,
            // and returns null when none matches.
            return GetChildren().OfType<Items.States.ILantariaStateEntity>().FirstOrDefault(e => e.DefinitionId == definitionId);
        }

        public Items.Status.ILantariaStatusEntity GetStatusEntity(Guid definitionId)
        {
            // SingleOrDefault returns null when nothing matches, but throws if two status entities
            // share the same definition id.
            return StatusEntities.SingleOrDefault(e => e.DefinitionId.Equals(definitionId));
        }

        IEnumerable<ConfigurationValidationFramework.IConfigurationValidable> ConfigurationValidationFramework.IConfigurationValidable.GetChildren()
        {
            // Routes the explicit interface call to the overridable GetChildrenValidableNode.
            return GetChildrenValidableNode();
        }

        protected virtual IEnumerable<ConfigurationValidationFramework.IConfigurationValidable> GetChildrenValidableNode()
        {
            // By default every child counts as validable, and subclasses can narrow the set.
            return GetChildren();
        }

        public void ResetToDefaultName()
        {
            var defaultName = GetDefaultName();

            // A null default name leaves the current name untouched, but an empty string would
            // still be assigned.
            if (defaultName != null)
            {
                Name = defaultName;
            }
        }
        public virtual void HandleParentChainChanged()
        {
            // Only children that implement IConfigurationNodeChild are notified, and other
            // children are skipped.
            GetChildren().ForEach(c => (c as IConfigurationNodeChild)?.HandleParentChainChanged());
        }

        public virtual void GetViews(List<ConfigurationView> views)
        {
            var children = new List<IConfigurationNode>();
            // Uses the protected overload that fills a caller-supplied list rather than the public
            // read-only view.
            GetChildren(children);

            foreach (var child in children)
            {
                // Recurses only through ConfigurationNode children. Any other kind of child throws
                // NotSupportedException, so a mixed list fails at the first unsupported entry.
                if (child is ConfigurationNode configurationNode)
                {
                    configurationNode.GetViews(views);
                }
                else
                {
                    throw new NotSupportedException();
                }
            }
        }

        public virtual bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            var children = new List<IConfigurationNode>();

            GetChildren(children);

            foreach (var child in children)
            {
                // Returns true at the first child that reports involvement, and false when there
                // are no children or none is involved. A child that is not a ConfigurationNode
                // throws, but only if no earlier child already returned true.
                if (child is ConfigurationNode configurationNode)
                {
                    if (!configurationNode.IsInvolvedInDevice(devices))
                    {
                        continue;
                    }

                    return true;

                }

                throw new NotSupportedException();
            }

            return false;
        }

        protected virtual void ValidateNode(ValidationResultCollection results)
        {
            // Default node validation checks only this node's attribute-declared rules, because
            // children are reached by the recursive Validate.
            ConfigurationValidable.ValidateNodeAttributes(this, results);
        }

        protected void NotifyChildrenCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            ChildrenCollectionChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Returns whether this node owns the specified property.
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        protected bool IsOwner(string propertyName)
        {
            // Looks up the first property definition with this exact name. The node owns the value
            // when that definition is a collection with owned items or an owned object. A
            // collection definition with AreItemsOwned false, a non-persisted element definition
            // or an unknown name all yield false.
            if (ElementDefinition is IPersistedElementDefinition definition)
            {
                var msgEntitiesDefinition = definition.GetDefinitions().FirstOrDefault(p => p.Name == propertyName);
                if (msgEntitiesDefinition is ICollectionDefinition cd && cd.AreItemsOwned)
                {
                    return true;
                }

                if (msgEntitiesDefinition is IObjectDefinition od && od.IsOwned)
                {
                    return true;
                }
            }

            return false;
        }

        protected virtual void HandleCollectionChildAdded(string propertyName, IConfigurationNode[] items)
        {
            // Items in a property that is not owned keep their current Parent. The Add
            // notification is raised either way, carrying the whole items array.
            foreach (var item in items)
            {
                if (IsOwner(propertyName))
                {
                    item.Parent = this;
                }
            }

            NotifyChildrenCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, items));
        }

        protected virtual void HandleCollectionChildRemoved(string propertyName, IConfigurationNode[] items)
        {
            // Clears Parent only on items whose parent is this node, whatever the ownership, so an
            // item already attached elsewhere is left alone.
            foreach (var item in items)
            {
                if (Equals(item.Parent, this))
                {
                    item.Parent = null;
                }
            }

            NotifyChildrenCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, items));
        }

        protected override void HandleBeforeNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            // Hooks see the change before the old value is detached and before the base
            // implementation runs.
            if (!IsPropertyExcluded(propertyName))
            {
                CallBeforeValueSetPropertyHooks(propertyName, previousValue, newValue);
            }
            // Detaches the previous value, so the value being replaced no longer points back to
            // this node or keeps its linkers.
            HandleChildRemoval(previousValue);
            base.HandleBeforeNewValueSet(propertyName, previousValue, newValue);
        }

        private void CallBeforeValueSetPropertyHooks(string propertyName, object previousValue, object newValue)
        {
            Hooks.ForEach(h => h.OnBeforeValueSet(this, propertyName, previousValue, newValue));
        }

        private void CallValueSetPropertyHooks(string propertyName, object previousValue, object newValue)
        {
            Hooks.ForEach(h => h.OnValueSet(this, propertyName, previousValue, newValue));
        }

        private void CallObservableElementsRemovedHook(string propertyName, params object[] removedObjects)
        {
            Hooks.ForEach(h => h.OnCollectionItemsRemoved(this, propertyName, removedObjects));
        }

        private void CallObservableElementAddedHook(string propertyName, params object[] addedObject)
        {
            Hooks.ForEach(h => h.OnCollectionItemAdded(this, propertyName, addedObject));
        }

        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            // Order matters here. Base processing runs first and then the new value is attached,
            // so hooks called afterwards already see it parented, owned or linked.
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
            HandleNewValueSet(propertyName, newValue);
            if (!IsPropertyExcluded(propertyName))
            {
                CallValueSetPropertyHooks(propertyName, previousValue, newValue);
            }
            // When the property named by this resource key changes, the change is pushed down to
            // children through HandleParentChainChanged.
            if (propertyName == ResourceStrings.Get(34573))
            {
                HandleParentChainChanged();
            }
        }

        protected override void OnObservableCollectionChanged(string propertyName, ILantariaNotifyCollectionChanged collection, NotifyCollectionChangedEventArgs e)
        {
            // Exclusion only suppresses hook calls, so parent links below are still kept up for
            // excluded properties.
            var isExcluded = IsPropertyExcluded(propertyName);


            if (e.NewItems != null)
            {
                var added = new List<object>();
                // Only items implementing IConfigurationNodeChild are handled, and other items get
                // no parent or hook handling.
                foreach (IConfigurationNodeChild item in e.NewItems.OfType<IConfigurationNodeChild>())
                {
                    if (IsOwner(propertyName))
                    {
                        item.Parent = this;
                    }
                    if (!isExcluded)
                    {
                        added.Add(item);
                    }
                }

                if (added.Any())
                {
                    CallObservableElementAddedHook(propertyName, added.ToArray());
                }

            }

            if (e.OldItems != null)
            {
                var removed = new List<object>();
                foreach (IConfigurationNodeChild item in e.OldItems.OfType<IConfigurationNodeChild>())
                {
                    // An item found in both OldItems and NewItems, such as one replaced by itself,
                    // keeps its Parent. Otherwise an owned item's Parent is cleared without
                    // checking whether it currently points to this node.
                    if (IsOwner(propertyName) && (e.NewItems == null || !e.NewItems.Contains(item)))
                    {
                        item.Parent = null;
                    }

                    if (!isExcluded)
                    {
                        removed.Add(item);
                    }

                }
                if (removed.Any())
                {
                    CallObservableElementsRemovedHook(propertyName, removed.ToArray());
                }
            }

            // ClearedItems is read from the collection itself, because a Reset event carries no
            // OldItems. Owned cleared items lose their Parent.
            if (collection.ClearedItems != null)
            {
                var removed = new List<object>();
                foreach (IConfigurationNodeChild item in collection.ClearedItems.OfType<IConfigurationNodeChild>())
                {
                    if (IsOwner(propertyName))
                    {
                        item.Parent = null;
                    }

                    if (!isExcluded)
                    {
                        removed.Add(item);
                    }

                }
                if (removed.Any())
                {
                    CallObservableElementsRemovedHook(propertyName, removed.ToArray());
                }
            }

            // Subscribers never receive a Reset: it is rewritten as a Remove carrying the cleared
            // items, so listeners learn which children left. All other actions are forwarded
            // unchanged.
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                ChildrenCollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, collection.ClearedItems));
            }
            else
            {
                ChildrenCollectionChanged?.Invoke(this, e);
            }

            // The base handler runs last, after parents are updated and hooks and subscribers have
            // been notified.
            base.OnObservableCollectionChanged(propertyName, collection, e);

        }

        private bool IsPropertyExcluded(string propertyName)
        {
            // A property is excluded when the element definition is not persisted or has no
            // definition with that name, compared with case-sensitive string Equals. With the
            // default empty PersistanceDefinition, every property is excluded and no hook fires.
            if (!(ElementDefinition is IPersistedElementDefinition definition) || !definition.GetDefinitions().Any(p => p.Name.Equals(propertyName)))
            {
                return true;
            }

            return false;
        }


        private void HandleChildRemoval<T>(T oldChild)
        {
            // The three checks are independent, so a value implementing several of these
            // interfaces is handled by each. Parent and Owner are cleared only when they point to
            // this node, while linkers are always cleared.
            if (oldChild is IConfigurationNode child && Equals(child.Parent, this))
            {
                child.Parent = null;
            }

            if (oldChild is ISlotCollection slotCollection && Equals(slotCollection.Owner, this))
            {
                slotCollection.Owner = null;
            }

            if (oldChild is IItemCollection itemCollection)
            {
                itemCollection.ClearLinkers();
            }
        }

        private void HandleNewValueSet<T>(string propertyName, T newValue)
        {
            // The switch takes the first matching case. An owned IConfigurationNodeChild gets its
            // Parent and nothing else, even if it also implements a collection interface. A node
            // child in an unowned property falls through to the later cases.
            switch (newValue)
            {
                case IConfigurationNodeChild nodeChild when IsOwner(propertyName):
                    nodeChild.Parent = this;
                    break;
                case IItemCollection itemCollection:
                    // Item collections are linked whatever the ownership. The callbacks capture
                    // propertyName, so later additions and removals are reported under this
                    // property.
                    itemCollection.SetLinkers(
                        i => HandleCollectionChildAdded(propertyName, i),
                        i => HandleCollectionChildRemoved(propertyName, i)
                        );
                    break;
                case ISlotCollection slotCollection when IsOwner(propertyName):
                    // The cast requires the concrete node to implement ISlotCollectionsOwner, and
                    // otherwise throws InvalidCastException.
                    slotCollection.Owner = (ISlotCollectionsOwner)this;
                    break;
            }
        }

        #region IDefinedObject Members

        /// <summary>
        /// Shared by every node type. Its empty property definition array is what makes nodes
        /// keeping the default ElementDefinition own nothing and expose no properties to hooks.
        /// </summary>
        public static readonly PersistedElementDefinition<ConfigurationNodeBase> PersistanceDefinition
            = new PersistedElementDefinition<ConfigurationNodeBase>(ResourceStrings.Get(34580), new IPropertyDefinition<ConfigurationNodeBase>[0], null, null);
        #endregion
    }
}
