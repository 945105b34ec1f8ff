/*
 * Supplies type metadata for a mimic component, such as to a property grid. Most queries are
 * forwarded to TypeDescriptor for the wrapped component, and each subclass builds the property
 * list itself. Subclasses can build that list with two helpers. One keeps only the Name, Tag and
 * Text properties. The other keeps properties marked with MimicUserPropertyAttribute and wraps
 * each with a string looked up in the resources. The parameterless GetProperties routes into the
 * subclass override.
 */
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors
{
    public abstract class BaseMimicTypeDescriptor : ICustomTypeDescriptor
    {
        #region Private constants

        /// <summary>
        /// Whitelist for GetCommonControlsProperties, matched by exact, case-sensitive name.
        /// </summary>
        private static readonly List<string> m_targetProperties = new List<string>()
        {
            "Name",
            "Tag",
            "Text"
        };

        #endregion

        #region Private properties

        private readonly IMimicComponent m_component;

        #endregion

        #region Public methods

        public abstract PropertyDescriptorCollection GetProperties(Attribute[] attributes);

        protected BaseMimicTypeDescriptor(IMimicComponent component)
        {
            m_component = component;
        }

        #endregion

        #region Public properties

        public IMimicComponent Component => m_component;

        #endregion

        #region ICustomTypeDescriptor Interface

        public AttributeCollection GetAttributes()
        {
            // Passing true makes TypeDescriptor ignore any custom type descriptor and read the
            // component's plain type metadata, which keeps these forwarded calls from looping back
            // into a descriptor like this one.
            return TypeDescriptor.GetAttributes(m_component, true);
        }

        public string GetClassName()
        {
            return TypeDescriptor.GetClassName(m_component, true);
        }

        public string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(m_component, true);
        }

        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(m_component, true);
        }

        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(m_component, true);
        }

        public PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(m_component, true);
        }

        public object GetEditor(Type editorBaseType)
        {
            // Returning null means no editor is offered for the component as a whole.
            return null;
        }

        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(m_component, attributes, true);
        }

        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(m_component, true);
        }

        public PropertyDescriptorCollection GetProperties()
        {
            // Subclasses always receive an empty filter array here, never null.
            return GetProperties(new Attribute[0]);
        }

        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            // Every descriptor is reported as owned by the wrapped component, so edits apply to
            // it.
            return m_component;
        }

        #endregion

        #region Helper methods

        protected List<PropertyDescriptor> GetCommonControlsProperties(PropertyDescriptorCollection properties)
        {
            // Dictionary is probably not necessary ass there are no 
            // duplicates but for safeness ...
            List<PropertyDescriptor> collection = FromCollectionToList(properties);
            // Keeps the first descriptor seen for each name; for example, two descriptors both
            // named Text leave only the first.
            Dictionary<string, PropertyDescriptor> propDict = new Dictionary<string, PropertyDescriptor>();
            foreach (PropertyDescriptor prop in collection)
            {
                if (!propDict.ContainsKey(prop.Name))
                    propDict.Add(prop.Name, prop);
            }

            // Only whitelisted names survive: from Name, Tag, Text and Location, the first three
            // are returned.
            List<PropertyDescriptor> filtered = propDict
                .Where(kvp => m_targetProperties.Contains(kvp.Key))
                .Select(kvp => kvp.Value)
                .ToList();

            return filtered;
        }

        public static List<PropertyDescriptor> FromCollectionToList(PropertyDescriptorCollection properties)
        {
            return properties.Cast<PropertyDescriptor>().ToList();
        }

        /// <summary>
        /// Only the first MimicUserPropertyAttribute on a property is examined. If its Key is null,
        /// the property is dropped even when a later attribute has a key. A key missing from the
        /// resources makes GetString return null, and that null is still passed to
        /// MimicPropertyDescriptor.
        /// </summary>
        protected List<PropertyDescriptor> GetMimicProperties(
            PropertyDescriptorCollection properties
            )
        {
            // filter resource properties
            var result = properties
                .Cast<PropertyDescriptor>()

                // project to (pd, attributes)
                .Select(pd => new
                {
                    pd,
                    filteredAttributes = pd.Attributes.OfType<MimicUserPropertyAttribute>()
                })
                // project to (pd, attributes, attr=first attribute) --> can miss if no attributes
                .Select(a => new
                {
                    a.pd,
                    a.filteredAttributes,
                    attr = a
                    .filteredAttributes
                    .FirstOrDefault()
                })
                // must have at least 1 "good" attribute
                .Where(a => a.attr != null && a.attr.Key != null)
                .Select(a =>
                        new MimicPropertyDescriptor(
                            a.pd,
                            global::ch.AlraBex.Lantaria.Client.Mimic.Properties.Resources.ResourceManager.GetString(a.attr.Key)
                            )
                       );

            // The cast widens each MimicPropertyDescriptor to PropertyDescriptor so the result
            // matches the declared list type.
            return result.Cast<PropertyDescriptor>().ToList();
        }

        #endregion
    }
}
