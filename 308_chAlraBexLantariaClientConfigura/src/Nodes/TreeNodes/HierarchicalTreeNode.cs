/*
 * Base for configurator tree nodes that stand for a configuration object and its graph node.
 * Delete removes the object and everything it owns in the current view: it notifies the dependency
 * registry, recurses through children, removes references from the root, and detaches every loaded
 * tree node for each deleted object. It then flags changes and disposes the node. Subclasses
 * supply the object, the graph node and parent handling, and may watch the object's disabled state
 * so that activation changes are pushed to the tree.
 */
using Binder = ch.AlraBex.Lantaria.Controls.Binding.Binder;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services.ConfigurationNodeDependency;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configuration.Utils.Interfaces;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Controls.Binding;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes
{
    public abstract class HierarchicalTreeNode :
        ConfiguratorTreeNode, IHierarchicalTreeNode, IGroupNode
    {
        [Obsolete("This field is used in a quick and dirty solution to have the dynamic update of the active state in the Configurator trees.")]
        private BindingWatcher _isDisabledWatcher;

        IConfigurationNode IHierarchicalTreeNode.Object => GetObject();
        public IConfiguratorGraphNode GraphNode => GetGraphNode<IConfiguratorGraphNode>();

        public override bool IsExpandedByDefault => GetIsExpandedByDefault();

        public abstract bool IsVisibleInGallery { get; }

        public abstract bool IsMainNode { get; }

        protected HierarchicalTreeNode(ConfigurationView view) : base(view)
        {
        }

        public abstract ConfiguratorTreeNode AddChildObjectNode(IConfigurationNode childObject);
        public abstract void RemoveChildNode(IHierarchicalTreeNode node);
        public abstract void HandleNewChild(IConfigurationNode newNode);
        public abstract void HandleObjectDeleted(IConfigurationRootNode configurationRootNode);

        /// <summary>
        /// The object, view and root are read once and passed to each step. Dispose runs last,
        /// after the change flag and activation notification, and also drops any disabled-state
        /// watcher.
        /// </summary>
        public override void Delete()
        {
            var configurationNode = GetObject();
            var view = View;
            var configurationRootNode = configurationNode.Root;

            NodeDependencyRegistry.Instance.NotifyNodeDeleted(configurationNode, view);
            DeleteObject(configurationNode, view, configurationRootNode);
            HandleObjectDeleted(configurationRootNode);

            Helper.HasChanges = true;
            NotifyActivationStateChanged();

            Dispose();
        }

        protected static void DeleteObject(IConfigurationNode objToDelete, ConfigurationView view, IConfigurationRootNode root)
        {
            // Deletion is depth-first: children are deleted before the object's own references are
            // removed. The Hardware view deletes every child, while Machinery deletes only owned
            // children that are not IPoint.
            if (view.Equals(ConfigurationView.Hardware))
                foreach (var child in objToDelete.GetChildren(view))
                {
                    DeleteObject(child, view, root);
                }
            else if (view.Equals(ConfigurationView.Machinery))
            {
                foreach (var child in objToDelete.GetOwnedChildren(view).Where(c => !(c is IPoint)))
                {
                    DeleteObject(child, view, root);
                }

                if (objToDelete is MachineTrain machineTrain
                    && machineTrain.MachineStatesGroup != null)
                {
                    // The states are copied to an array so the loop does not enumerate a
                    // collection that the recursive deletions may change. The group itself is
                    // deleted after its states.
                    foreach (var child in machineTrain.MachineStatesGroup.MachineStates.ToArray())
                    {
                        DeleteObject(child, view, root);
                    }

                    DeleteObject(machineTrain.MachineStatesGroup, view, root);
                }
            }

            var referenceToDeleteContainerList = new List<IConfigurationNode>();
            root.RemoveReference(objToDelete, referenceToDeleteContainerList);
            // Every loaded tree node for the deleted object is removed from its parent; a node
            // whose parent is not an IHierarchicalTreeNode is left as it is.
            var loadedNodes = ConfiguratorTreeFactory.GetHierarchicalNodes(objToDelete);
            foreach (var hierarchicalNode in loadedNodes)
            {
                var treeNode = hierarchicalNode.Parent as IHierarchicalTreeNode;
                treeNode?.RemoveChildNode(hierarchicalNode);
            }
        }

        [Obsolete("This method is used in a quick and dirty solution to have the dynamic update of the active state in the Configurator trees.")]
        protected void SubscribeToDisabledChanged()
        {
            // The property is looked up on the object's runtime type. If it is missing, not bool
            // or not readable, no watcher is created, and the later unsubscribe becomes a no-op
            // through its null check.
            var isDisabledProperty = GetObject().GetType().GetProperty(StringTable.Get(36710));
            if (isDisabledProperty == null) return;
            if (!(typeof(bool).IsAssignableFrom(isDisabledProperty.PropertyType))) return;
            if (!isDisabledProperty.CanRead) return;

            _isDisabledWatcher = new BindingWatcher();
            _isDisabledWatcher.ValueChanged += OnIsDisabledChanged;

            Binder.Bind(GetObject(), StringTable.Get(36710), _isDisabledWatcher, true);
        }

        [Obsolete("This method is used in a quick and dirty solution to have the dynamic update of the active state in the Configurator trees.")]
        private void UnsubscribeToDisabledChanged()
        {
            if (_isDisabledWatcher == null) return;

            Binder.Unbind(GetObject(), StringTable.Get(36523), _isDisabledWatcher);
            _isDisabledWatcher.ValueChanged -= OnIsDisabledChanged;
            _isDisabledWatcher = null;
        }

        [Obsolete("This method is used in a quick and dirty solution to have the dynamic update of the active state in the Configurator trees.")]
        private void OnIsDisabledChanged(IBindable sender, BindableValueChangedArgs args)
        {
            NotifyActivationStateChanged();
        }

        public override void Dispose()
        {
            UnsubscribeToDisabledChanged();
            base.Dispose();
        }

        protected abstract IConfigurationNode GetObject();

        protected abstract TGraphNode GetGraphNode<TGraphNode>() where TGraphNode : IConfiguratorGraphNode;

        private bool GetIsExpandedByDefault()
        {
            var obj = GetObject();
            if (obj == null)
            {
                return false;
            }
            // Type.Is accepts root configuration types and types derived from it, while Facility
            // must match exactly.
            return obj.Type.Is(ConfigurationNodeTypeProvider.RootConfiguration) || obj.Type.Equals(ConfigurationNodeTypeProvider.Facility);
        }

        protected internal abstract void SetParent(HierarchicalTreeNode parentNode);
    }
}
