using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Services
{
    /// <summary>
    /// Factory class providing <see cref="IConfiguratorGraphNode"/> from <see cref="IConfigurationNode"/>
    /// </summary>
    public static class ConfiguratorGraphFactory
    {
        #region Fields

        /// <summary>
        /// Keyed by exact configuration type. Registering the same type twice throws from
        /// Dictionary.Add, so each type gets at most one builder.
        /// </summary>
        private static readonly Dictionary<Type, IInstanciator> m_instanciators = new Dictionary<Type, IInstanciator>();

        /// <summary>
        /// Cache of built graph nodes keyed by configuration object. A given object always maps to
        /// the first node built for it until Clear is called, whatever TGraphNode is later
        /// requested.
        /// </summary>
        private static readonly Dictionary<IConfigurationNode, IConfiguratorGraphNode> m_nodes = new Dictionary<IConfigurationNode, IConfiguratorGraphNode>();

        #endregion

        /// <summary>
        /// Registers a graph node builder
        /// </summary>
        /// <param name="instanciator">method used to instanciate node</param>
        public static void RegisterBuilder<TConfigObj>(Func<TConfigObj, IConfiguratorGraphNode> instanciator) where TConfigObj : IConfigurationNode
        {
            m_instanciators.Add(typeof(TConfigObj), new InstanciatorWrapper<TConfigObj>(instanciator));
        }

        /// <summary>
        /// Gets an instance of <see cref="IConfiguratorGraphNode"/> from an <see cref="ConfiguratorObject"/>
        /// </summary>
        /// <param name="configurationObject">configurator object wrapped</param>
        /// <returns>instance of <see cref="IConfiguratorGraphNode"/></returns>
        public static TGraphNode GetNode<TConfigObj, TGraphNode>(TConfigObj configurationObject)
            where TConfigObj : class, IConfigurationNode
            where TGraphNode : class, IConfiguratorGraphNode
        {
            return GetNode<TConfigObj, TGraphNode>(configurationObject, null);
        }

        /// <summary>
        /// Gets an instance of <see cref="IConfiguratorGraphNode"/> from an <see cref="ConfiguratorObject"/>
        /// </summary>
        /// <param name="configurationObject">configurator object wrapped</param>
        /// <param name="fallbackInstanciator">instanciation method used in case there is no registered instanciation which matches <typeparamref name="TConfigObj"/></param>
        /// <returns>instance of <see cref="IConfiguratorGraphNode"/></returns>
        public static TGraphNode GetNode<TConfigObj, TGraphNode>(TConfigObj configurationObject, Func<TConfigObj, TGraphNode> fallbackInstanciator)
            where TConfigObj : class, IConfigurationNode
            where TGraphNode : class, IConfiguratorGraphNode
        {
            if (configurationObject == null)
            {
                throw new ArgumentNullException(nameof(configurationObject));
            }

            // A cache hit skips the instanciators entirely, so a fallback passed on a later call
            // is ignored for an object already cached.
            if (!m_nodes.TryGetValue(configurationObject, out var node))
            {
                var instance = Instanciate(configurationObject, fallbackInstanciator);
                // The node is cached only after Instanciate returns. If the builder throws,
                // nothing is stored and the next call tries again.
                m_nodes.Add(configurationObject, instance);

                return instance;
            }

            // This cast throws InvalidCastException when the cached node was built for a different
            // TGraphNode than the one asked for now.
            return (TGraphNode)node;
        }

        /// <summary>
        /// Clears all created nodes
        /// </summary>
        public static void Clear()
        {
            m_nodes.Clear();
        }

        #region Helper methods

        private static TGraphNode Instanciate<TConfigObj, TGraphNode>(TConfigObj configurationObject, Func<TConfigObj, TGraphNode> fallbackInstanciator)
            where TConfigObj : IConfigurationNode
            where TGraphNode : IConfiguratorGraphNode
        {
            // Lookup order is the runtime type first, then the static type TConfigObj. A derived
            // object with no own registration falls back to the builder for the declared type,
            // never to other base types in between.
            if (!m_instanciators.TryGetValue(configurationObject.GetType(), out var instanciator) && !m_instanciators.TryGetValue(typeof(TConfigObj), out instanciator))
            {
                if (fallbackInstanciator == null)
                {
                    throw new NotSupportedException($"{configurationObject.GetType()} can not be instanciate as {typeof(TGraphNode)}");
                }

                // Marks that no registered builder applies, so the fallback is used below.
                instanciator = null;
            }

            // A registered builder's result is cast to TGraphNode and throws if the builder
            // returns another node type.
            return instanciator == null ? fallbackInstanciator(configurationObject) : (TGraphNode)instanciator.Instanciate(configurationObject);
        }

        private class InstanciatorWrapper<TConfigObj> : IInstanciator
            where TConfigObj : IConfigurationNode
        {
            private readonly Func<TConfigObj, IConfiguratorGraphNode> m_function;

            public InstanciatorWrapper(Func<TConfigObj, IConfiguratorGraphNode> function)
            {
                if (function == null)
                {
                    throw new ArgumentNullException(nameof(function));
                }

                m_function = function;
            }

            IConfiguratorGraphNode IInstanciator.Instanciate(IConfigurationNode obj)
            {
                // The cast is valid because the wrapper is stored under typeof(TConfigObj) and
                // only objects of that type, or derived from it, reach it.
                return m_function((TConfigObj)obj);
            }
        }

        private interface IInstanciator
        {
            /// <summary>
            /// Instanciates a new instance of <see cref="IConfiguratorGraphNode"/>
            /// </summary>
            /// <param name="obj">object to instanciate from</param>
            IConfiguratorGraphNode Instanciate(IConfigurationNode obj);
        }
    }

    #endregion
}
