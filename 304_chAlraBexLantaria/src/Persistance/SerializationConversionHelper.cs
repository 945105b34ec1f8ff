using System;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Linq;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Persistance
{
    /// <summary>
    /// Static helpers that read object, property, provided object and collection elements out of an
    /// Lantaria document and wrap them as found items that keep a reference to their source element.
    /// </summary>
    public static class SerializationConversionHelper
    {
        /// <summary>
        /// Separates levels in a hierarchical property name such as "Sub.Inner.Value", where all
        /// parts but the last name nested objects.
        /// </summary>
        private const char HIERARCHY_SEPARATOR = '.';

        #region Public Static Methods

        #region XDocument entry point 

        /// <summary>
        /// this method performs a full load of an XObject element
        /// </summary>
        /// <param name="objectElement">if an element of an <see cref="XmlObject"/></param>
        /// <returns>an encapsulation of the <see cref="XmlObject"/> information constructed from the given <paramref name="objectElement"/></returns>
        public static XmlFoundObject LoadWholeObjectContent(XElement objectElement)
        {
            var subItems = new List<IXmlFoundItem>();
            // Any child element whose name matches none of the four known item names is skipped.
            foreach (XElement xObjectItem in objectElement.Elements())
            {
                // Nested objects recurse, so the whole subtree below this element is loaded.
                if (xObjectItem.Name == XmlObject.OBJECT)
                {
                    subItems.Add(LoadWholeObjectContent(xObjectItem));
                }
                if (xObjectItem.Name == XmlProperty.PROPERTY)
                {
                    subItems.Add(CreateFoundProperty(xObjectItem));
                }
                if (xObjectItem.Name == XmlProvidedObject.PROVIDED_OBJECT)
                {
                    subItems.Add(CreateFoundProvidedObject(xObjectItem));
                }
                if (xObjectItem.Name == XmlCollection.COLLECTION)
                {
                    var subObjects = new List<XmlFoundObject>();
                    // Only direct object children of the collection are taken; other child
                    // elements of a collection are ignored.
                    foreach (XElement subCollObject in xObjectItem.Elements(XmlObject.OBJECT))
                    {
                        subObjects.Add(LoadWholeObjectContent(subCollObject));
                    }

                    // Throws NullReferenceException if a collection element has no Name attribute.
                    subItems.Add(new XmlFoundCollection(xObjectItem, xObjectItem.Attribute(XmlCollection.NAME).Value, subObjects));
                }
            }
            return CreateFoundObject(objectElement, subItems.ToArray());
        }

        /// <summary>
        /// Loads the content of a given object element, the included content is limited by including only items of the given parameters.
        /// If a selction parameter is <c>null</c> no items of this type will be included in the result.
        /// </summary>
        /// <param name="objectElement">The element to search in for include items.</param>
        /// <param name="propertiesToInclude">The list of properties to include in the result - strings can be hierarchical property names using "PropertyName.ObjectName.PropertyName"</param>
        /// <param name="subObjectsToInclude">The list of object names to load and include in the result (the object hierarchy will not be applicable and the object must be defined as a direct sub node of the given object element).</param>
        /// <param name="subProvidedObjectsToInclude">The list of provided object names to load and include in the result - (the provided object hierarchy will not be applicable and the provided object must be defined as a direct sub node of the given object element).</param>
        /// <param name="subCollectionToInclude">The list of collecion names to load and include in the result - (the collection hierarchy will not be applicable and the collection must be defined as a direct sub node of the given object element).</param>
        /// <returns>an encapsulation of the <see cref="XmlObject"/> information constructed from the given <paramref name="objectElement"/></returns>
        public static XmlFoundObject LoadObjectContent(XElement objectElement, IEnumerable<string> propertiesToInclude = null, IEnumerable<string> subObjectsToInclude = null, IEnumerable<string> subProvidedObjectsToInclude = null, IEnumerable<string> subCollectionToInclude = null)
        {
            List<XmlFoundProperty> properties = new List<XmlFoundProperty>();
            if (propertiesToInclude != null)
            {
                foreach (string fullPropertyName in propertiesToInclude)
                {
                    // A name without a separator gives a one-element array, so the property is
                    // looked up directly on objectElement.
                    string[] propertyNameHierarchy = fullPropertyName.Split(HIERARCHY_SEPARATOR);
                    XElement xProperty = null;
                    string retrievedPropertyName = string.Empty;
                    // Walks every part except the last; if any intermediate object is missing or
                    // ambiguous, the property is silently left out.
                    if(TryGetObject(objectElement, propertyNameHierarchy, out XElement objectElement2))
                    {
                        TryGetProperty(objectElement2, propertyNameHierarchy.Last(), out xProperty);
                        // The found property is keyed by the full hierarchical name, not its own
                        // name, so "A.B" and "B" stay distinct in PropertyValuesByName.
                        retrievedPropertyName = fullPropertyName;
                    }

                    if (xProperty != null)
                    {
                        properties.Add(CreateFoundProperty(xProperty, retrievedPropertyName));
                    }
                }
            }

            List<XmlFoundObject> subObjects = new List<XmlFoundObject>();
            if (subObjectsToInclude != null)
            {
                foreach (string subObjectToInclude in subObjectsToInclude)
                {
                    // SingleOrDefault throws InvalidOperationException if two direct sub objects
                    // share the same node identifier.
                    XElement xSubObject = objectElement.Elements(XmlObject.OBJECT).SingleOrDefault(o => o.Attribute(XmlObject.NODE_IDENTIFIER) != null && o.Attribute(XmlObject.NODE_IDENTIFIER).Value == subObjectToInclude);
                    if (xSubObject != null)
                    {
                        // Sub objects are included without their content, only with their
                        // identifying attributes.
                        subObjects.Add(CreateFoundObject(xSubObject, null));
                    }
                }
            }

            List<XmlFoundProvidedObject> providedObjects = new List<XmlFoundProvidedObject>();
            if (subProvidedObjectsToInclude != null)
            {
                foreach (string providedObjectName in subProvidedObjectsToInclude)
                {
                    // Provided objects are matched by name, not by identifier; duplicates with the
                    // same name throw.
                    XElement xSubObject = objectElement.Elements(XmlProvidedObject.PROVIDED_OBJECT).SingleOrDefault(o => o.Attribute(XmlProvidedObject.NAME) != null && o.Attribute(XmlProvidedObject.NAME).Value == providedObjectName);
                    if (xSubObject != null)
                    {
                        providedObjects.Add(CreateFoundProvidedObject(xSubObject));
                    }
                }
            }

            List<XmlFoundCollection> collections = new List<XmlFoundCollection>();
            if (subCollectionToInclude != null)
            {
                foreach (string collectionName in subCollectionToInclude)
                {
                    // Duplicate collection names under one object throw InvalidOperationException.
                    XElement xSubObject = objectElement.Elements(XmlCollection.COLLECTION).SingleOrDefault(o => o.Attribute(XmlCollection.NAME) != null && o.Attribute(XmlCollection.NAME).Value == collectionName);
                    if (xSubObject != null)
                    {
                        List<XmlFoundObject> subObjectsOfColl = new List<XmlFoundObject>();
                        foreach (XElement subCollObject in xSubObject.Elements(XmlObject.OBJECT))
                        {
                            // Collection members are loaded shallowly, without their properties or
                            // nested items.
                            subObjectsOfColl.Add(CreateFoundObject(subCollObject, null));
                        }

                        collections.Add(new XmlFoundCollection(xSubObject, collectionName, subObjectsOfColl));
                    }
                }
            }

            // Union removes duplicate items by reference, so a property requested twice under the
            // same name is still added twice only if it was wrapped twice; each wrap is a new
            // instance, so both stay.
            return CreateFoundObject(objectElement, properties.Cast<IXmlFoundItem>().Union(subObjects).Union(providedObjects).Union(collections).ToArray());
        }

        /// <summary>
        /// Retrieves a list of objects (wrapped as <see cref="XmlFoundObject"/>) of the document where the <see cref="XmlObject.NodeType"/> is equals to <paramref name="objectNodeType"/>.
        /// </summary>
        /// <param name="document">The document to search in.</param>
        /// <param name="objectNodeType">The node type to search for.</param>
        /// <param name="propertiesToInclude">The list of properties to include - the property names are full property name hierarchies.</param>
        /// <param name="subObjectsToInclude">The names of sub objects to include.</param>
        /// <param name="subProvidedObjectsToInclude">The names of sub provided objects to include.</param>
        /// <param name="subCollectionToInclude">The names of collections to include.</param>
        /// <returns>A list of found objects - the properties of the found objects will be guaranteed only for elements of the list <paramref name="propertiesToInclude"/>, the sub objects of the objects will be guaranteed only for elements of the list <paramref name="subObjectsToInclude"/>.</returns>
        public static List<XmlFoundObject> GetObjects(this XDocument document, string objectNodeType, IEnumerable<string> propertiesToInclude = null, IEnumerable<string> subObjectsToInclude = null, IEnumerable<string> subProvidedObjectsToInclude = null, IEnumerable<string> subCollectionToInclude = null)
        {
            if (objectNodeType == null)
            {
                throw new ArgumentNullException("objectNodeType");
            }

            // Searches the whole document, so nested objects of the requested type are returned as
            // well as top-level ones.
            var objectNodes = document.Descendants(XmlObject.OBJECT).Where(o => o.Attribute(XmlObject.NODE_TYPE) != null && o.Attribute(XmlObject.NODE_TYPE)?.Value == objectNodeType);
            var foundObjects = new List<XmlFoundObject>();
            foreach (var objectNode in objectNodes)
            {
                foundObjects.Add(LoadObjectContent(objectNode, propertiesToInclude, subObjectsToInclude, subProvidedObjectsToInclude, subCollectionToInclude));
            }
            return foundObjects;
        }

        /// <summary>
        /// Retrieves a list of objects (wrapped as <see cref="XmlFoundObject"/>) of the document where the <see cref="XmlObject.Name"/> is equals to <paramref name="name"/>.
        /// </summary>
        /// <param name="document">The document to search in.</param>
        /// <param name="name">The name to search for.</param>
        /// <param name="propertiesToInclude">The list of properties to include - the property names are full property name hierarchies.</param>
        /// <param name="subObjectsToInclude">The names of sub objects to include.</param>
        /// <param name="subProvidedObjectsToInclude">The names of sub provided objects to include.</param>
        /// <param name="subCollectionToInclude">The names of collections to include.</param>
        /// <returns>A list of found objects - the properties of the found objects will be guaranteed only for elements of the list <paramref name="propertiesToInclude"/>, the sub objects of the objects will be guaranteed only for elements of the list <paramref name="subObjectsToInclude"/>.</returns>
        public static IEnumerable<XmlFoundObject> GetObjectsByName(this XDocument document, string name, IEnumerable<string> propertiesToInclude = null, IEnumerable<string> subObjectsToInclude = null, IEnumerable<string> subProvidedObjectsToInclude = null, IEnumerable<string> subCollectionToInclude = null)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            var objectNodes = document.Descendants(XmlObject.OBJECT).Where(o => o.Attribute(XmlObject.NAME) != null && o.Attribute(XmlObject.NAME)?.Value == name);
            var foundObjects = new List<XmlFoundObject>();
            foreach (var objectNode in objectNodes)
            {
                foundObjects.Add(LoadObjectContent(objectNode, propertiesToInclude, subObjectsToInclude, subProvidedObjectsToInclude, subCollectionToInclude));
            }
            return foundObjects;
        }

        /// <summary>
        /// Retrieves a list of all objects with their full content where the <see cref="XmlObject.Name"/> is equals to <paramref name="name"/>.
        /// </summary>
        /// <param name="document">The document to search in.</param>
        /// <param name="name">The name to search for.</param>
        /// <returns>A list of found objects with their full content.</returns>
        public static List<XmlFoundObject> GetWholeObjectsByName(this XDocument document, string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            var objectNodes = document.Descendants(XmlObject.OBJECT).Where(o => o.Attribute(XmlObject.NAME) != null && o.Attribute(XmlObject.NAME)?.Value == name);
            var foundObjects = new List<XmlFoundObject>();
            foreach (var objectNode in objectNodes)
            {
                foundObjects.Add(LoadWholeObjectContent(objectNode));
            }
            return foundObjects;
        }

        /// <summary>
        /// Retrieves the object of the document where the <see cref="XmlObject.NodeIdentifier"/> is equals to <paramref name="identifier"/>.
        /// </summary>
        /// <param name="document">The document to search in.</param>
        /// <param name="identifier">The node identifier to search for.</param>
        /// <returns>The found object - all properties and sub objects will be guaranteed.</returns>
        public static XmlFoundObject GetObjectByNodeIdentifier(this XDocument document, string identifier)
        {
            // Single throws when no object or more than one object carries this
            // identifier. The result carries the whole content of the object.
            var matchingNode = document.Descendants(XmlObject.OBJECT).Where(o => o.Attribute(XmlObject.NODE_IDENTIFIER)?.Value == identifier).Single();
            return LoadWholeObjectContent(matchingNode);
        }
        #endregion

        #region XmlObject modification methods
        /// <summary>
        /// Finds all object nodes in the given document and apply corresponding modifications.
        /// </summary>
        /// <param name="document">The document to apply the modifications to.</param>
        /// <param name="modifications">All modifications with all possible object node types and node identifier.</param>
        public static void ApplyObjectModifications(this XDocument document, List<XmlObjectModification> modifications)
        {
            // Every object element in the document is visited, including nested ones.
            foreach (XElement objectNodeToModify in document.Descendants(XmlObject.OBJECT))
            {
                // A modification with a null ObjectName applies to every object of its node type;
                // otherwise the identifier must match too.
                foreach (var toModify in modifications.Where(m => m.ObjectNodeType == objectNodeToModify.Attribute(XmlObject.NODE_TYPE)?.Value && (m.ObjectName == null || m.ObjectName == objectNodeToModify.Attribute(XmlObject.NODE_IDENTIFIER)?.Value)))
                {
                    toModify.ApplyModification(objectNodeToModify);
                }
            }
        }

        /// <summary>
        /// Finds all object nodes in the given document and apply corresponding transformations.
        /// </summary>
        /// <param name="document">The document to apply the transformations to.</param>
        /// <param name="modifications">All modifications with all possible object node types and node identifier.</param>
        public static void ApplyPropertyModifications(this XDocument document, List<XmlPropertyModification> modifications)
        {
            //build a dictionary with trafos for faster access
            Dictionary<string, List<XmlPropertyModification>> modificationsToApply = modifications.GroupBy(m => m.PropertyType).ToDictionary(m => m.Key, m => m.ToList());

            // Properties without a type attribute or with a type that has no modification are
            // skipped.
            foreach (XElement propertyNode in document.Descendants(XmlProperty.PROPERTY).Where(o => o.Attribute(XmlProperty.PROPERTY_TYPE) != null && modificationsToApply.Any(m => m.Key == o.Attribute(XmlProperty.PROPERTY_TYPE).Value)))
            {
                foreach (XmlPropertyModification mod in modificationsToApply[propertyNode.Attribute(XmlProperty.PROPERTY_TYPE).Value])
                {
                    mod.ApplyModification(propertyNode);
                }
            }
        }
        #endregion
        #endregion

        #region Private static methods

        /// <summary>
        /// On success, element is the object that owns the last name part. With a single-part name
        /// it is objectNode itself.
        /// </summary>
        private static bool TryGetObject(XElement objectNode, string[] propertyNameHierarchy, out XElement element)
        {
            element = objectNode;
            if (objectNode == null)
            {
                return false;
            }

            for (int index = 0; index < (propertyNameHierarchy.Length - 1); index++)
            {
                // Matches on the object Name attribute, not the node identifier; more than one
                // match throws.
                element = element.Elements(XmlObject.OBJECT).SingleOrDefault(o => o.Attribute(XmlObject.NAME) != null && (string)o.Attribute(XmlObject.NAME) == propertyNameHierarchy[index]);
                if (element == null)
                {
                    return false;
                }
            }
            return true;
        }

        private static bool TryGetProperty(XElement objectNode, string propertyName, out XElement property)
        {
            // More than one property with the same name under one object throws
            // InvalidOperationException.
            property = objectNode.Elements(XmlProperty.PROPERTY).SingleOrDefault(o => o.Attribute(XmlProperty.PROPERTY_NAME) != null && (string)o.Attribute(XmlProperty.PROPERTY_NAME) == propertyName);
            return property != null;
        }

        private static XmlFoundProperty CreateFoundProperty(XElement propertyNode)
        {
            // All three attributes are required; a property element missing name, type or value
            // throws NullReferenceException.
            return new XmlFoundProperty(propertyNode.Attribute(XmlProperty.PROPERTY_NAME).Value, propertyNode.Attribute(XmlProperty.PROPERTY_TYPE).Value, propertyNode.Attribute(XmlProperty.PROPERTY_VALUE).Value, propertyNode);
        }
        private static XmlFoundProperty CreateFoundProperty(XElement propertyNode, string hierarchicalPropertyName)
        {
            // An empty or null hierarchical name falls back to the property's own Name attribute.
            return new XmlFoundProperty(string.IsNullOrEmpty(hierarchicalPropertyName) ? propertyNode.Attribute(XmlProperty.PROPERTY_NAME).Value : hierarchicalPropertyName, propertyNode.Attribute(XmlProperty.PROPERTY_TYPE).Value, propertyNode.Attribute(XmlProperty.PROPERTY_VALUE).Value, propertyNode);
        }

        private static XmlFoundObject CreateFoundObject(XElement subObjectNode, IXmlFoundItem[] xmlItems = null)
        {
            //check if the attributes have been defined (these have not to be necessarily existing)
            string name = null;
            string nodeType = null;
            string nodeIdentifier = null;

            var xName = subObjectNode.Attribute(XmlObject.NAME);
            if (xName != null)
            {
                name = xName.Value;
            }
            var xNodeType = subObjectNode.Attribute(XmlObject.NODE_TYPE);
            if (xNodeType != null)
            {
                nodeType = xNodeType.Value;
            }
            var xNodeIdentifier = subObjectNode.Attribute(XmlObject.NODE_IDENTIFIER);
            if (xNodeIdentifier != null)
            {
                nodeIdentifier = xNodeIdentifier.Value;
            }

            // The constructor takes nodeType before nodeIdentifier, but the identifier is passed
            // second here and the type third, so they reach the base XmlObject through that
            // parameter order.
            return new XmlFoundObject(subObjectNode, nodeIdentifier, nodeType, xmlItems, name);
        }

        private static XmlFoundProvidedObject CreateFoundProvidedObject(XElement subProvidedObjectNode)
        {
            //check if the attributes have been defined (these have not to be necessarily existing)
            string name = null;
            var xName = subProvidedObjectNode.Attribute(XmlProvidedObject.NAME);
            if (xName != null)
            {
                name = xName.Value;
            }

            string reference = null;
            var xReference = subProvidedObjectNode.Attribute(XmlProvidedObject.REFERENCE);
            if (xReference != null)
            {
                reference = xReference.Value;
            }
            string referenceType = null;
            var xReferenceType = subProvidedObjectNode.Attribute(XmlProvidedObject.REFERENCE_TYPE);
            if (xReferenceType != null)
            {
                referenceType = xReferenceType.Value;
            }

            string providerId = null;
            var xProviderId = subProvidedObjectNode.Attribute(XmlProvidedObject.PROVIDER_ID);
            if (xProviderId != null)
            {
                providerId = xProviderId.Value;
            }

            string nodeType = null;
            var xNodeType = subProvidedObjectNode.Attribute(XmlProvidedObject.NODE_TYPE);
            if (xNodeType != null)
            {
                nodeType = xNodeType.Value;
            }
            return new XmlFoundProvidedObject(subProvidedObjectNode, name, nodeType, providerId, reference, referenceType);
        }
        #endregion
    }
}
