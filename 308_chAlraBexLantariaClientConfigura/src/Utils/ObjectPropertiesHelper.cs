/*
 * Builds copies of property descriptors that carry one extra attribute, either for a single
 * descriptor or for the matching descriptor inside a collection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Utils
{
    public static class ObjectPropertiesHelper
    {
        public static PropertyDescriptor AddAttribute(System.Type componentType, PropertyDescriptor propertyDescriptor, Attribute attributeToAdd)
        {
            var attribsList = new List<Attribute>();

            foreach (Attribute attribute in propertyDescriptor.Attributes)
            {
                attribsList.Add(attribute);
            }

            // The new attribute is appended after all existing ones. No duplicate check is made.
            attribsList.Add(attributeToAdd);

            return TypeDescriptor.CreateProperty(componentType, propertyDescriptor, attribsList.ToArray());
        }
        /// <summary>
        /// Returns a new collection in the original order in which only the descriptor found by
        /// Find (case-sensitive) is replaced. If no descriptor has that name, the method returns
        /// null, not the input collection.
        /// </summary>
        public static PropertyDescriptorCollection AddAttribute(PropertyDescriptorCollection collection, string propertyName, Attribute attributeToAdd)
        {
            PropertyDescriptor prop = collection.Find(propertyName, false);

            if (prop != null)
            {
                var outProperties = new PropertyDescriptorCollection(null);

                foreach (PropertyDescriptor property in collection)
                {
                    // Compares references, so only the exact instance returned by Find is
                    // replaced.
                    if (property == prop)
                    {
                        PropertyDescriptor newProperty = AddAttribute(property.ComponentType, prop, attributeToAdd);
                        outProperties.Add(newProperty);
                    }
                    else
                    {
                        outProperties.Add(property);
                    }
                }
                return outProperties;
            }
            return null;
        }
    }

}
