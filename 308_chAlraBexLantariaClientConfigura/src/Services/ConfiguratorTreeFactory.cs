using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Services
{
    /// <summary>
    /// Factory class providing hierarchical trees for the configurator
    /// </summary>
    public static class ConfiguratorTreeFactory
    {
        /// <summary>
        /// Exposes the builder implementation that tree builders receive for recursive construction
        /// and node registration.
        /// </summary>
        public static IConfiguratorTreeFactory Instance => m_factory;

        #region Attributes

        /// <summary>
        /// Two-key map of (type, view) to builder. Registering the same pair twice throws when Add
        /// rejects duplicate keys.
        /// </summary>
        private static readonly Dictionary<Type, ConfigurationView, ConfiguratorHierarchicalTreeBuilder> m_hierarchicalBuilders = new Dictionary<Type, ConfigurationView, ConfiguratorHierarchicalTreeBuilder>();

        /// <summary>
        /// Cache of built tree nodes per (configuration object, view). It is filled only through
        /// RegisterHierarchicalNode, so building a node alone does not cache it.
        /// </summary>
        private static readonly Dictionary<IConfigurationNode, ConfigurationView, NodeCollection> m_hierarchicalNodes = new Dictionary<IConfigurationNode, ConfigurationView, NodeCollection>();

        private static readonly ConfiguratorTreeFactoryImplementation m_factory = new ConfiguratorTreeFactoryImplementation();

        #endregion

        #region public methods

        /// <summary>
        /// Gets the hierarchical tree building by this factory
        /// </summary>
        /// <param name="root">the configuration root node</param>
        /// <param name="view">the configuration view</param>
        /// <returns>the hierarchical tree</returns>
        public static IHierarchicalTreeNode GetHierarchicalTree(IConfigurationRootNode root, ConfigurationView view)
        {
            // A tree is built only when this root has no registered nodes for the view yet.
            // Otherwise the cached main node is returned, and that can be null when only secondary
            // nodes were registered.
            if (m_hierarchicalNodes.TryGetValue(root, view, out NodeCollection nodes))
            {
                return nodes.MainNode;
            }

            // useDefault is true, so a root with no matching builder still gets the default
            // HierarchicalNode.
            return m_factory.BuildHierarchicalNode(root, view, true);
        }

        /// <summary>
        /// Gets the main hierarchical node
        /// </summary>
        /// <param name="obj">the object for which the main node should be returned</param>
        /// <param name="view">the view</param>
        /// <returns>the hierarchical node</returns>
        public static IHierarchicalTreeNode GetMainHierarchicalNode(IConfigurationNode obj, ConfigurationView view)
        {
            if (obj == null)
            {
                throw new ArgumentNullException(nameof(obj));
            }

            if (view == null)
            {
                throw new ArgumentNullException(nameof(view));
            }

            // Indexer access. It fails when no node has been registered for this object and view,
            // unlike GetHierarchicalNodes, which returns an empty array.
            return m_hierarchicalNodes[obj, view].MainNode;
        }

        /// <summary>
        /// Gets all the hierarchical nodes
        /// </summary>
        /// <param name="obj">the object for which the main node should be returned</param>
        /// <param name="view">the view</param>
        /// <returns>the hierarchical node list</returns>
        public static IHierarchicalTreeNode[] GetHierarchicalNodes(IConfigurationNode obj, ConfigurationView view)
        {
            if (obj == null)
            {
                throw new ArgumentNullException(nameof(obj));
            }

            if (view == null)
            {
                throw new ArgumentNullException(nameof(view));
            }

            // Returns an empty array for an unknown pair rather than throwing.
            return m_hierarchicalNodes.ContainsKey(obj, view) ? m_hierarchicalNodes[obj, view].AllNodes.ToArray() : new IHierarchicalTreeNode[] { };
        }

        /// <summary>
        /// Gets all the hierarchical nodes for all views
        /// </summary>
        /// <param name="obj">the object for which the main node should be returned</param>
        /// <returns>the hierarchical node list</returns>
        public static IHierarchicalTreeNode[] GetHierarchicalNodes(IConfigurationNode obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException(nameof(obj));
            }

            List<IHierarchicalTreeNode> result = new List<IHierarchicalTreeNode>();

            // Lists only the views in which this object has registered nodes. An object never
            // built gives an empty array.
            var views = m_hierarchicalNodes.GetKeys(obj);
            foreach (var view in views)
            {
                result.AddRange(m_hierarchicalNodes[obj, view].AllNodes);
            }

            return result.ToArray();
        }

        /// <summary>
        /// Clears all created hierarchical nodes
        /// </summary>
        public static void Clear()
        {
            m_hierarchicalNodes.Clear();
        }

        /// <summary>
        /// Registers a hierarchical builder for a type and a view
        /// </summary>
        /// <param name="type">the type</param>
        /// <param name="view">the view</param>
        /// <param name="builder">the builder method</param>
        /// <param name="creationFromParentInitializer">the object initializer, called when object is created by user in context of a parent node</param>
        /// <param name="removeFromParentInitializer">the object deinitializer, called when object is removed by user in context of a parent node</param>
        /// <param name="isApplicable">the method called to say if the object is applicable</param>
        public static void RegisterHierarchicalBuilder<T>(Type type, ConfigurationView view, ConfiguratorHierarchicalTreeBuilder<T> builder, ClassDescriptor.InstanceInitializationHandler creationFromParentInitializer, ClassDescriptor.InstanceDeinitilizationHandler removeFromParentInitializer, ClassDescriptor.InstanceIsApplicableHandler isApplicable)
            where T : IConfigurationNode
        {
            if (type == null)
            {
                throw new ArgumentNullException(nameof(type));
            }

            if (view == null)
            {
                throw new ArgumentNullException(nameof(view));
            }

            if (builder == null)
            {
                throw new ArgumentNullException(nameof(builder));
            }

            // The builder is wrapped into an untyped delegate. The cast to T holds because lookup
            // matches the object's type or one of its base types against the registered type,
            // which should be T or derived from it.
            m_hierarchicalBuilders.Add(type, view, (configurationNode, treeFactory) => builder((T)configurationNode, treeFactory));

            // Each registered type also gets a class descriptor carrying the create, remove and
            // applicability handlers, so it can be added or removed from a parent node.
            NotifyRegistration(type, creationFromParentInitializer, removeFromParentInitializer, isApplicable);
        }

        /// <summary>
        /// Registers a hierarchical builder for a type and a view
        /// </summary>
        /// <param name="view">the view</param>
        /// <param name="builder">the builder method</param>
        /// <param name="creationFromParentInitializer">the object initializer, called when object is created by user in context of a parent node</param>
        /// <param name="removeFromParentInitializer">the object deinitializer, called when object is removed by user in context of a parent node</param>
        /// <param name="isApplicable">the method called to say if the object is applicable</param>
        public static void RegisterHierarchicalBuilder<T>(ConfigurationView view, ConfiguratorHierarchicalTreeBuilder<T> builder, ClassDescriptor.InstanceInitializationHandler creationFromParentInitializer, ClassDescriptor.InstanceDeinitilizationHandler removeFromParentInitializer, ClassDescriptor.InstanceIsApplicableHandler isApplicable)
            where T : IConfigurationNode
        {
            RegisterHierarchicalBuilder(typeof(T), view, builder, creationFromParentInitializer, removeFromParentInitializer, isApplicable);
        }

        public static void RegisterHierarchicalBuilder<T>(ConfigurationView view, ConfiguratorHierarchicalTreeBuilder<T> builder)
            where T : IConfigurationNode
        {
            RegisterHierarchicalBuilder(typeof(T), view, builder, null, null, null);
        }

        #endregion

        #region internal methods

        internal static IHierarchicalTreeNode BuildHierarchicalTree(IConfigurationNode configuationNode, ConfigurationView view, IHierarchicalDescriptor descriptor)
        {
            // useDefault is false, so null here means no builder is registered along the type's
            // base chain for this view. The given descriptor then drives the default build.
            var node = m_factory.BuildHierarchicalNode(configuationNode, view, false);
            return node ?? HierarchicalNode.BuildHierarchicalNode(descriptor, configuationNode, view, m_factory);
        }

        private static void NotifyRegistration(Type type, ClassDescriptor.InstanceInitializationHandler creationFromParentInitializer, ClassDescriptor.InstanceDeinitilizationHandler removeFromParentInitializer, ClassDescriptor.InstanceIsApplicableHandler isApplicable)
        {
            DescriptorProvider.AddClassDescriptor(
                new ClassDescriptor(
                    type,
                    false,
                    false, 
                    false,
                    true,
                    null,
                    string.Empty,
                    creationFromParentInitializer,
                    removeFromParentInitializer,
                    string.Empty,
                    new Type[] { },
                    new MultiEditPropertyDescriptorSource[] { },
                    isApplicable
                ));
        }

        #endregion

        #region ConfiguratorTreeFactory implementation

        private class ConfiguratorTreeFactoryImplementation : IConfiguratorTreeFactory
        {
            /// <summary>
            /// Builds the hierarchical node
            /// </summary>
            /// <param name="configurationNode">the configuration node</param>
            /// <param name="view">the configuration view</param>
            /// <returns>the hierarchical node</returns>
            public IHierarchicalTreeNode BuildHierarchicalNode(IConfigurationNode configurationNode, ConfigurationView view, bool useDefault)
            {
                if (configurationNode == null)
                {
                    throw new ArgumentNullException(nameof(configurationNode));
                }

                if (TryGetHierarchicalBuilder(configurationNode.GetType(), view, out ConfiguratorHierarchicalTreeBuilder builder))
                {
                    // A builder may return null, and the caller sees that null even though a
                    // builder was found.
                    return builder?.Invoke(configurationNode, this);
                }

                // Without a registered builder, either the default node or null is returned,
                // depending on useDefault.
                return useDefault ? HierarchicalNode.BuildHierarchicalNode(configurationNode, view, this) : null;
            }

            /// <summary>
            /// Registers a hierarchical node
            /// </summary>
            /// <param name="hierarchicalTreeNode">the node</param>
            public void RegisterHierarchicalNode(IHierarchicalTreeNode hierarchicalTreeNode)
            {
                // The first node for an (object, view) pair creates the collection. Later nodes
                // join it, and main or secondary placement is decided by NodeCollection.
                if (m_hierarchicalNodes.TryGetValue(hierarchicalTreeNode.Object, hierarchicalTreeNode.View, out NodeCollection nodes))
                {
                    nodes.Add(hierarchicalTreeNode);
                }
                else
                {
                    nodes = new NodeCollection(hierarchicalTreeNode);
                    m_hierarchicalNodes.Add(hierarchicalTreeNode.Object, hierarchicalTreeNode.View, nodes);
                }
            }

            /// <summary>
            /// Unregisters a hierarchical node
            /// </summary>
            /// <param name="hierarchicalTreeNode">the node</param>
            public void UnregisterHierarchicalNode(IHierarchicalTreeNode hierarchicalTreeNode)
            {
                // Unregistering leaves the collection in the cache even when it becomes empty, so
                // later lookups can find a collection with a null MainNode.
                if (m_hierarchicalNodes.TryGetValue(hierarchicalTreeNode.Object, hierarchicalTreeNode.View, out NodeCollection nodes))
                {
                    nodes.Remove(hierarchicalTreeNode);
                }
            }

            #region Helper methods

            private static bool TryGetHierarchicalBuilder(Type type, ConfigurationView view, out ConfiguratorHierarchicalTreeBuilder builder)
            {
                var currentType = type;
                builder = null;
                // Walks up from the runtime type through BaseType until a builder for this view is
                // found. The nearest registered ancestor wins, and the walk stops after object.
                while (currentType != null && !m_hierarchicalBuilders.TryGetValue(currentType, view, out builder))
                {
                    currentType = currentType.BaseType;
                }

                return builder != null;
            }

            #endregion
        }

        #endregion
    }
}
