/*
 * Bridges a graph node's typed configuration object to the untyped BindableProperty API. The base
 * class stores the owning graph node and reports TProperty as its Type. It turns the object-based
 * GetValue and SetValue into typed calls on the node's configuration object, which subclasses
 * implement. It also forwards change notifications from the properties it depends on. The editable
 * and read-only variants differ in IsReadonly and in whether setting throws. The two generic
 * classes take the getter and setter as delegates instead of requiring a subclass.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes
{
    public abstract class BaseConfiguratorGraphNodeBindableProperty<TConfigurationNode, TProperty> : BindableProperty where TConfigurationNode : IConfigurationNode
    {
        #region Private Fields

        private readonly BaseConfiguratorGraphNode<TConfigurationNode> m_graphNode;
        /// <summary>
        /// Holds the properties this one depends on. Being a set, it keeps each dependency once.
        /// </summary>
        private readonly HashSet<BindableProperty> m_dependencies;
        #endregion

        #region Overridden Properties

        public override Type Type => typeof(TProperty);

        public override IBindingSource Source => m_graphNode;

        #endregion

        #region Constructor

        /// <summary>
        /// The name is passed unchanged to the base class. To be registered through the graph node
        /// it must match the simple-name pattern.
        /// </summary>
        protected BaseConfiguratorGraphNodeBindableProperty(BaseConfiguratorGraphNode<TConfigurationNode> graphNode, string name) : base(name)
        {
            if (graphNode == null)
            {
                throw new ArgumentNullException(nameof(graphNode));
            }

            m_graphNode = graphNode;
            m_dependencies = new HashSet<BindableProperty>();
        }

        #endregion

        #region Overridden Internal Methods

        internal override void AddDependency(BindableProperty property)
        {
            // Subscribes only when the property was newly added, so adding the same dependency
            // twice never attaches the handlers twice.
            if (m_dependencies.Add(property))
            {
                property.Changing += OnDependencyChanging;
                property.Changed += OnDependencyChanged;
            }
        }

        internal override void RemoveDependency(BindableProperty property)
        {
            // Unsubscribes only when the property was actually in the set, so removing an unknown
            // property does nothing.
            if (m_dependencies.Remove(property))
            {
                property.Changing -= OnDependencyChanging;
                property.Changed -= OnDependencyChanged;
            }
        }

        #endregion

        #region Overriden Protected Methods

        protected override object GetValue()
        {
            return GetValue(m_graphNode.ConfigurationObject);
        }

        /// <summary>
        /// The cast throws InvalidCastException when value is not a TProperty, for example a string
        /// passed to an ActivationState property.
        /// </summary>
        protected override void SetValue(object value)
        {
            SetValue(m_graphNode.ConfigurationObject, (TProperty) value);
        }

        protected abstract TProperty GetValue(TConfigurationNode node);
        protected abstract void SetValue(TConfigurationNode node, TProperty value);

        #endregion

        #region Private Methods

        /// <summary>
        /// A change of any dependency is re-announced as a change of this property. The
        /// notification carries this property's own current Value, not the dependency's value, so
        /// bindings refresh the derived value.
        /// </summary>
        private void OnDependencyChanging(IBindableProperty sender, BindingEventArgs args)
        {
            NotifyChanging(Value);
        }

        private void OnDependencyChanged(IBindableProperty sender, BindingEventArgs args)
        {
            NotifyChanged(Value);
        }
        #endregion
    }

    public abstract class ConfiguratorGraphNodeBindableProperty<TConfigurationNode, TProperty> : BaseConfiguratorGraphNodeBindableProperty<TConfigurationNode, TProperty> where TConfigurationNode : IConfigurationNode
    {
        public override bool IsReadonly => false;

        protected ConfiguratorGraphNodeBindableProperty(BaseConfiguratorGraphNode<TConfigurationNode> graphNode, string name) : base(graphNode, name)
        {
        }
    }

    public abstract class ReadonlyConfiguratorGraphNodeBindableProperty<TConfigurationNode, TProperty> : BaseConfiguratorGraphNodeBindableProperty<TConfigurationNode, TProperty> where TConfigurationNode : IConfigurationNode
    {
        public override bool IsReadonly => true;

        public ReadonlyConfiguratorGraphNodeBindableProperty(BaseConfiguratorGraphNode<TConfigurationNode> graphNode, string name) : base(graphNode, name)
        {
        }

        /// <summary>
        /// Read-only properties also reject writes through the typed path, so any SetValue that
        /// reaches the configuration object throws NotSupportedException.
        /// </summary>
        protected override void SetValue(TConfigurationNode node, TProperty value)
        {
            throw new NotSupportedException();
        }
    }

    public class GenericProperty<TConfigurationNode, TProperty> : ConfiguratorGraphNodeBindableProperty<TConfigurationNode, TProperty> where TConfigurationNode : IConfigurationNode
    {
        /// <summary>
        /// The getter and setter are stored as given and are called with the graph node's
        /// configuration object on each GetValue or SetValue.
        /// </summary>
        private readonly Func<TConfigurationNode, TProperty> _getterFunction;
        private readonly Action<TConfigurationNode, TProperty> _setterFunction;

        public GenericProperty(BaseConfiguratorGraphNode<TConfigurationNode> graphNode, string name, Func<TConfigurationNode, TProperty> getterFunction, Action<TConfigurationNode, TProperty> setterFunction) : base(graphNode, name)
        {
            _getterFunction = getterFunction;
            _setterFunction = setterFunction;
        }

        protected override TProperty GetValue(TConfigurationNode node)
        {
            return _getterFunction(node);
        }

        protected override void SetValue(TConfigurationNode node, TProperty value)
        {
            _setterFunction(node, value);
        }
    }

    public class ReadOnlyGenericProperty<TConfigurationNode, TProperty> : ReadonlyConfiguratorGraphNodeBindableProperty<TConfigurationNode, TProperty>
        where TConfigurationNode : IConfigurationNode
    {
        /// <summary>
        /// Works like the editable generic property but takes only a getter, so writes throw
        /// through the read-only base.
        /// </summary>
        private readonly Func<TConfigurationNode, TProperty> m_getterFunction;

        public ReadOnlyGenericProperty(BaseConfiguratorGraphNode<TConfigurationNode> graphNode, string name, Func<TConfigurationNode, TProperty> getterFunction) : base(graphNode, name)
        {
            m_getterFunction = getterFunction;
        }

        protected override TProperty GetValue(TConfigurationNode node)
        {
            return m_getterFunction(node);
        }
    }
}
