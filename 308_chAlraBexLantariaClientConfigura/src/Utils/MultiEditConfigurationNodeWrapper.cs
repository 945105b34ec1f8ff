/*
 * Presents one configuration node to a property grid for multi-editing. It implements
 * ICustomTypeDescriptor with its own property descriptors. Each descriptor is backed by a
 * BindableMultiEditProperty that Binder binds to the node. When the grid reads or writes a value,
 * the private MultiEditPropertyDescriptor routes the call to the bindable with the matching name;
 * writes raise PropertyValueChanged and set Helper.HasChanges. All other type-descriptor queries
 * are passed on to the node, which must implement ICustomTypeDescriptor itself. Call Dispose to
 * unbind every bindable and detach the handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Controls.Binding;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Utils
{
    public class MultiEditConfigurationNodeWrapper : ICustomTypeDescriptor, IDisposable
    {
        #region members

        private readonly IConfigurationNode m_configurationNode;
        private readonly MultiEditTreeNode m_configuratorNode;
        /// <summary>
        /// This list and m_bindables are filled together in the constructor, one entry per
        /// descriptor. m_bindables is keyed by descriptor name, and GetValue and SetValue look
        /// bindables up by that name.
        /// </summary>
        private readonly List<PropertyDescriptor> m_properties;
        private readonly Dictionary<string, BindableMultiEditProperty> m_bindables;
        public IConfigurationNode ConfigurationNode
        {
            get { return m_configurationNode; }
        }
        #endregion

        #region ctor

        public MultiEditConfigurationNodeWrapper(IConfigurationNode configurationNode, MultiEditTreeNode configuratorNode)
        {
            if (configurationNode == null) throw new ArgumentNullException(nameof(configurationNode));
            if (configuratorNode == null) throw new ArgumentNullException(nameof(configuratorNode));

            m_configurationNode = configurationNode;
            m_configuratorNode = configuratorNode;

            //Create Properties and bindable properties
            m_properties = new List<PropertyDescriptor>();
            m_bindables = new Dictionary<string, BindableMultiEditProperty>();
            // Each item is cast to LantariaConfiguratorPropertyDescriptor, so a descriptor of any
            // other type throws InvalidCastException. Every descriptor yields both a grid
            // descriptor and a bound bindable.
            foreach (LantariaConfiguratorPropertyDescriptor propertyDesc in m_configuratorNode.GetPropertyDescriptors(m_configurationNode.GetType(), false, true))
            {
                m_properties.Add(new MultiEditPropertyDescriptor(propertyDesc));

                BindableMultiEditProperty bindProp = propertyDesc.CreateBindableMultiEditProperty(configurationNode);
                bindProp.ValueChanged += OnPropertyValueChanged;
                Binder.Bind(m_configurationNode, propertyDesc.Name, bindProp);
                // If two descriptors share a Name, Dictionary.Add throws ArgumentException. By
                // then the second bindable has already been subscribed and bound.
                m_bindables.Add(propertyDesc.Name, bindProp);
            }
        }
        #endregion
        #region public methods

        /// <summary>
        /// Undoes the constructor's Bind call and event subscription for each bindable. The
        /// collections are not cleared.
        /// </summary>
        public void Dispose()
        {
            foreach (var pair in m_bindables)
            {
                Binder.Unbind(m_configurationNode, pair.Key, pair.Value);
                pair.Value.ValueChanged -= OnPropertyValueChanged;
            }
        }

        #endregion

        #region ICustomTypeDescriptor
        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
        {
            // BrowsableAttribute filters are removed before matching. As a result, a grid that
            // asks only for browsable properties still receives all of them. If nothing is left
            // after removal, every property is returned. A null attributes array throws from
            // Where.
            attributes = attributes.Where(a => !(a.GetType().Equals(typeof(BrowsableAttribute)))).ToArray();

            if (attributes.Length > 0)
            {
                var filteredProperties = new List<PropertyDescriptor>();
                foreach (PropertyDescriptor prop in ((ICustomTypeDescriptor)this).GetProperties())
                {
                    // Matches is true only when every requested attribute matches one on the
                    // property.
                    if (prop.Attributes.Matches(attributes))
                    {
                        filteredProperties.Add(prop);
                    }
                }
                return new PropertyDescriptorCollection(filteredProperties.ToArray());
            }
            else
            {
                return ((ICustomTypeDescriptor)this).GetProperties();
            }
        }

        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
        {
            // Returns a new collection on each call, built over the same descriptor instances.
            return new PropertyDescriptorCollection(m_properties.ToArray());
        }

        AttributeCollection ICustomTypeDescriptor.GetAttributes()
        {
            // This method and the ones that follow cast the node to ICustomTypeDescriptor. A node
            // that does not implement it throws InvalidCastException.
            return ((ICustomTypeDescriptor)m_configurationNode).GetAttributes();
        }

        string ICustomTypeDescriptor.GetClassName()
        {
            return ((ICustomTypeDescriptor)m_configurationNode).GetClassName();
        }

        string ICustomTypeDescriptor.GetComponentName()
        {
            return ((ICustomTypeDescriptor)m_configurationNode).GetComponentName();
        }

        TypeConverter ICustomTypeDescriptor.GetConverter()
        {
            return ((ICustomTypeDescriptor)m_configurationNode).GetConverter();
        }

        EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
        {
            return ((ICustomTypeDescriptor)m_configurationNode).GetDefaultEvent();
        }

        PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
        {
            return ((ICustomTypeDescriptor)m_configurationNode).GetDefaultProperty();
        }

        object ICustomTypeDescriptor.GetEditor(Type editorBaseType)
        {
            return ((ICustomTypeDescriptor)m_configurationNode).GetEditor(editorBaseType);
        }

        EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes)
        {
            return ((ICustomTypeDescriptor)m_configurationNode).GetEvents(attributes);
        }

        EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
        {
            return ((ICustomTypeDescriptor)m_configurationNode).GetEvents();
        }

        object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
        {
            //Has to be this wrapper, or not editable
            return this;
        }

        #endregion

        #region multiedit property descriptor
        /// <summary>
        /// Takes its metadata from the configurator's descriptor and its values from the wrapper's
        /// bindable. Reset and serialization questions go to the underlying node.
        /// </summary>
        private class MultiEditPropertyDescriptor : PropertyDescriptor
        {
            #region members

            private readonly LantariaConfiguratorPropertyDescriptor m_base;
            private readonly AttributeCollection m_attributes;

            #endregion

            #region ctor

            public MultiEditPropertyDescriptor(LantariaConfiguratorPropertyDescriptor baseDescriptor)
                : base(baseDescriptor)
            {
                m_base = baseDescriptor;

                // The base attributes come first, with the grid editor attributes appended after
                // them. This combined collection is what the Attributes property returns.
                var attribList = new List<Attribute>(m_base.Attributes.Cast<Attribute>());
                var editorAttributes = m_base.GetPropertyGridEditorAttribute();
                foreach (Attribute editorAttribute in editorAttributes)
                {
                    attribList.Add(editorAttribute);
                }
                m_attributes = new AttributeCollection(attribList.ToArray());
            }

            #endregion

            #region public methods

            public override bool CanResetValue(object component)
            {
                if (component is MultiEditConfigurationNodeWrapper)
                {
                    component = ((MultiEditConfigurationNodeWrapper)component).ConfigurationNode;
                }
                return m_base.CanResetValue(component);
            }

            public override object GetValue(object component)
            {
                MultiEditConfigurationNodeWrapper wrapper = component as MultiEditConfigurationNodeWrapper;
                if (wrapper != null)
                {
                    // Returns the bindable's view-side value, not the node property itself. A name
                    // with no bindable throws KeyNotFoundException.
                    return wrapper.m_bindables[this.Name].Value;
                }
                else
                {
                    throw new NotSupportedException();
                }
            }

            public override void ResetValue(object component)
            {
                if (component is MultiEditConfigurationNodeWrapper)
                {
                    component = ((MultiEditConfigurationNodeWrapper)component).ConfigurationNode;
                }
                m_base.ResetValue(component);
            }

            public override void SetValue(object component, object value)
            {
                MultiEditConfigurationNodeWrapper wrapper = component as MultiEditConfigurationNodeWrapper;
                if (wrapper != null)
                {
                    // Setting Value raises the bindable's ValueChanged, which reaches
                    // OnPropertyValueChanged and then PropertyValueChanged. HasChanges is set
                    // afterwards and is ignored while listening is off.
                    wrapper.m_bindables[this.Name].Value = value;
                    Helper.HasChanges = true;
                }
                else
                {
                    throw new NotSupportedException();
                }
            }

            public override bool ShouldSerializeValue(object component)
            {

                if (component is MultiEditConfigurationNodeWrapper)
                {
                    component = ((MultiEditConfigurationNodeWrapper)component).ConfigurationNode;
                }
                return m_base.ShouldSerializeValue(component);
            }

            #endregion

            #region Overrides
            public override string DisplayName
            {
                get { return m_base.DisplayName; }
            }

            public override AttributeCollection Attributes
            {
                get
                {
                    return m_attributes;
                }
            }

            public override Type ComponentType
            {
                get { return m_base.ComponentType; }
            }

            public override Type PropertyType
            {
                get { return m_base.PropertyType; }
            }

            public override bool IsReadOnly
            {
                get { return m_base.IsReadOnly; }
            }
            #endregion
        }
        #endregion

        /// <summary>
        /// Raised once for each bindable value change, with this wrapper as the sender. The
        /// bindable's own event arguments are not passed on.
        /// </summary>
        public event EventHandler PropertyValueChanged;

        void OnPropertyValueChanged(object sender, EventArgs e)
        {
            if (PropertyValueChanged != null)
            {
                PropertyValueChanged(this, EventArgs.Empty);
            }
        }
    }
}
