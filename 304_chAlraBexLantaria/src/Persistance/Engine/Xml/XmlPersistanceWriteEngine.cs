/*
 * Turns an IDefinedObject graph into an XDocument. The root element named by the caller first
 * receives the upgrade manager's packages node, then one "Root" element for the object, then a
 * MessageBodyHash attribute computed over that element. Each value is routed by runtime type:
 * provided objects become ProviderReference elements, defined objects become Element nodes with
 * Collection, Dictionary and property children, and anything else goes to the serializer manager.
 * The filter set passed to Generate is kept in a field that every helper reads, so one instance
 * holds the filters of one generation at a time.
 */
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml
{
    /// <summary>
    /// Manage the generation of XML file
    /// </summary>
    public class XmlPersistanceWriteEngine
    {
        /// <summary>
        /// Supplies the packages node placed first under the document root.
        /// </summary>
        private readonly PersistanceUpgradeManager _upgradeManager;
        /// <summary>
        /// Serializes every value that is neither a defined nor a provided object, and converts
        /// provider references into Value and ValueConverter text.
        /// </summary>
        private readonly XmlSerializersManager _serializerManager;

        /// <summary>
        /// Set at the start of each Generate call; null means nothing is filtered.
        /// </summary>
        private PersistanceFilterSet _filters;

        /// <summary>
        /// Engine constructor
        /// </summary>
        /// <param name="upgradeManager">manage the compatibility   level</param>
        /// <param name="serializerManager">serizalize primitive and other more complexe object</param>
        public XmlPersistanceWriteEngine(PersistanceUpgradeManager upgradeManager, XmlSerializersManager serializerManager)
        {
            // Both dependencies are required; a null argument fails here rather than during
            // generation.
            _upgradeManager = upgradeManager ?? throw new ArgumentNullException("upgradeManager");
            _serializerManager = serializerManager ?? throw new ArgumentNullException("serializerManager");
        }

        /// <summary>
        /// Generate the Xml document
        /// </summary>
        /// <typeparam name="T">object type</typeparam>
        /// <param name="objectToPersist">object to be generated</param>
        /// <param name="rootName">xml root name</param>
        /// <param name="filters">the set of filters we want to apply to the document</param>
        /// <returns>the generated document</returns>
        public XDocument Generate<T>(T objectToPersist, string rootName, PersistanceFilterSet filters = null)
            where T : IDefinedObject
        {
            if (objectToPersist == null)
            {
                throw new ArgumentNullException("objectToPersist");
            }
            if (rootName == null)
            {
                throw new ArgumentNullException("rootName");
            }

            // Must be assigned before any persist helper runs. Passing no filter set also clears
            // the filters of a previous call.
            _filters = filters;

            _logger.Trace("Start Generation");
            XDocument xdoc = GenerateBaseDocument(rootName);

            _logger.Trace("    Start object parser");
            _logger.Trace("Get Root element");
            // An IDefinedObject root becomes Element Name="Root"; a root that is also an
            // IProvidedObject becomes a ProviderReference instead.
            XElement elem = PersistElement("Root", objectToPersist);
            xdoc.Root.Add(elem);

            // Only the Root element is hashed, so the packages node does not affect the value.
            string md5 = XmlPersistanceUtils.GenerateMessageBodyHash(elem);

            _logger.Debug("MD5: " + md5);
            // Added to the document root after hashing, so the hash attribute stays outside the
            // hashed content.
            xdoc.Root.Add(new XAttribute("MessageBodyHash", md5));
            _logger.Trace("    End object parser");
            _logger.Debug("End of the generation");
            return xdoc;
        }

        /// <summary>
        /// Returns null when the filters exclude the object; the dictionary code relies on this.
        /// IProvidedObject is tested first, so an object that is both kinds is written as a
        /// reference. Identifiable objects reaching here are always written in full, never as a
        /// Reference.
        /// </summary>
        private XElement PersistElement(string name, object objectToPersist)
        {
            if (_filters == null || !_filters.IsFiltered(objectToPersist, name))
            {
                // prestaile attention à cet élément, il ne faut pas le traité comme true element mais comme une réferencene
                if (objectToPersist is IProvidedObject)
                {
                    return PersistedProvidedObjectReference(name, (IProvidedObject)objectToPersist);
                }
                if (objectToPersist is IDefinedObject)
                {
                    return PersistObject(name, (IDefinedObject)objectToPersist);
                }
                // The serializer manager decides the element shape for plain values.
                return _serializerManager.Serialize(name, objectToPersist);
            }
            return null;
        }
        /// <summary>
        /// Builds an Element node: attributes first from AddGenericInfos, then one child per
        /// persisted property. The cast throws InvalidCastException if the object's definition is
        /// not an IPersistedElementDefinition.
        /// </summary>
        private XElement PersistObject(string name, IDefinedObject objectToPersist)
        {
            List<XObject> subElements = new List<XObject>();

            IPersistedElementDefinition definition = (IPersistedElementDefinition)objectToPersist.ElementDefinition;
            _logger.Trace("Persist an element named " + name + " of type " + definition.Type);


            AddGenericInfos(name, objectToPersist, subElements, definition);

            _logger.Trace("    Start objet parser for an element named " + name);

            List<XElement> propertiesElements = new List<XElement>();
            PersistPersistedObjectProperties(objectToPersist, definition, propertiesElements);
            subElements.AddRange(propertiesElements);

            // Example shape: <Element Name="Root" Type="..." Id="..."><Collection
            // Name="Items">...</Collection></Element>.
            return new XElement("Element", subElements);
        }
        /// <summary>
        /// Writes a provided object as a reference to its provider object rather than as content.
        /// The definition finds the provider and builds the reference value, which the serializer
        /// manager turns into text.
        /// </summary>
        private XElement PersistedProvidedObjectReference(string name, IProvidedObject objectToPersist)
        {
            IProvidedElementDefinition definition = (IProvidedElementDefinition)objectToPersist.ElementDefinition;
            IIdentifiableDefinedObject identifiableDefinedObject = definition.GetProviderObject(objectToPersist);
            var providerObjectReference = definition.GetProviderObjectReference(objectToPersist, identifiableDefinedObject);

            List<XObject> subElements = new List<XObject>();
            // Uses Prop_Name instead of Name; collection items pass null and get no name
            // attribute.
            if (name != null)
            {
                subElements.Add(new XAttribute("Prop_Name", name));
            }

            // serialize value
            String serializedValue;
            String serializedConverterId;
            _serializerManager.GetSerializedValues(providerObjectReference, out serializedValue, out serializedConverterId);

            // ValueType receives the definition's type name, the attribute that type-renaming
            // upgrades also rewrite.
            subElements.AddRange(new XAttribute[] {
                new XAttribute("Ref_Id", identifiableDefinedObject.Id),
                new XAttribute("Value", serializedValue),
                new XAttribute("ValueType",     definition.Type),
                new XAttribute("ValueConverter",serializedConverterId)});
            _logger.Trace("Add an XmlPersisteTrueObject element. Its name is" + name);
            return new XElement("ProviderReference", subElements);
        }
        /// <summary>
        /// Name is written only when given (collection items pass null), Type always, and Id only
        /// for identifiable objects.
        /// </summary>
        private void AddGenericInfos(string name, IDefinedObject objectToPersist, List<XObject> subElements, IElementDefinition definition)
        {
            if (name != null)
            {
                subElements.Add(new XAttribute("Name", name));
            }
            subElements.Add(new XAttribute("Type", definition.Type));
            IIdentifiableDefinedObject identifiableDefinedObject = objectToPersist as IIdentifiableDefinedObject;
            if (identifiableDefinedObject != null)
            {
                subElements.Add(new XAttribute("Id", identifiableDefinedObject.Id));
            }
        }
        /// <summary>
        /// Walks the definitions in the order GetDefinitions returns them and filters by property
        /// name. Definitions of any other kind produce no output.
        /// </summary>
        private void PersistPersistedObjectProperties(IDefinedObject objectToPersist, IPersistedElementDefinition definition, List<XElement> propertiesElements)
        {
            foreach (var propertyDefinition in definition.GetDefinitions())
            {
                if (_filters == null || !_filters.IsFiltered(objectToPersist, propertyDefinition.Name))
                {
                    if (propertyDefinition is IObjectDefinition)
                    {
                        // Resolves to the generic three-argument PersistObject overload, which
                        // writes a single-valued property.
                        PersistObject(objectToPersist, propertiesElements, (IObjectDefinition)propertyDefinition);
                    }
                    else if (propertyDefinition is ICollectionDefinition)
                    {
                        PersistCollection(objectToPersist, propertiesElements, (ICollectionDefinition)propertyDefinition);
                    }
                    else if (propertyDefinition is IDictionaryDefinition)
                    {
                        PersistDictionary(objectToPersist, propertiesElements, (IDictionaryDefinition)propertyDefinition);
                    }
                }
            }
        }
        /// <summary>
        /// Each item is filtered with a null name, then dispatched. Identifiable objects are tested
        /// before provided ones here, unlike PersistElement, so an object of both kinds is handled
        /// as identifiable.
        /// </summary>
        private void PersistCollection(IDefinedObject objectToPersist, List<XElement> propertiesElements, ICollectionDefinition propertyDefinition)
        {
            List<XElement> subElements = new List<XElement>();
            foreach (var rawSubObject in propertyDefinition.GetObjects(objectToPersist))
            {
                if (_filters == null || !_filters.IsFiltered(rawSubObject, null))
                {
                    if (rawSubObject is IIdentifiableDefinedObject)
                    {
                        IIdentifiableDefinedObject subObject = (IIdentifiableDefinedObject)rawSubObject;
                        // AreItemsOwned chooses between embedding the full item and writing a
                        // Reference by Id.
                        subElements.Add(propertyDefinition.AreItemsOwned ? PersistObject(null, subObject) : CreateObjectReference(propertyDefinition, subObject));
                    }
                    else if (rawSubObject is IProvidedObject)
                    {
                        IProvidedObject subObject = (IProvidedObject)rawSubObject;
                        subElements.Add(PersistedProvidedObjectReference(null, subObject));
                    }
                    else if (rawSubObject is IDefinedObject)
                    {
                        subElements.Add(PersistObject(null, (IDefinedObject)rawSubObject));
                    }
                    else
                    {
                        subElements.Add(_serializerManager.Serialize(null, rawSubObject));
                    }
                }
            }
            // The Collection node is written even when empty or when every item was filtered out.
            propertiesElements.Add(new XElement("Collection", new XAttribute("Name", propertyDefinition.Name), subElements));
        }
        /// <summary>
        /// Keys and values go through PersistElement, so ownership flags do not apply and
        /// identifiable entries are embedded in full. An entry whose key or value is filtered is
        /// dropped entirely; for example, an entry whose value is filtered writes no Item at all.
        /// </summary>
        private void PersistDictionary(IDefinedObject objectToPersist, List<XElement> propertiesElements, IDictionaryDefinition propertyDefinition)
        {
            List<XElement> subElements = new List<XElement>();
            foreach (var element in propertyDefinition.GetObjects(objectToPersist))
            {
                var keyElement = PersistElement("Key", element.Key);
                var valueElement = PersistElement("Value", element.Value);
                if (keyElement != null && valueElement != null)
                {
                    subElements.Add(new XElement("Item", keyElement, valueElement));
                }
            }
            propertiesElements.Add(new XElement("Dictionary", new XAttribute("Name", propertyDefinition.Name), subElements));
        }
        /// <summary>
        /// A null property value writes nothing, unlike collections, which always write a node.
        /// IsOwned chooses between embedding and a Reference.
        /// </summary>
        private void PersistObject<T>(T objectToPersist, List<XElement> propertiesElements, IObjectDefinition propertyDefinition)
            where T : IDefinedObject
        {
            object rawSubObject = propertyDefinition.GetObject(objectToPersist);
            if (rawSubObject != null)
            {
                if (rawSubObject is IIdentifiableDefinedObject)
                {
                    IIdentifiableDefinedObject subObject = (IIdentifiableDefinedObject)rawSubObject;
                    propertiesElements.Add(propertyDefinition.IsOwned ? PersistObject(propertyDefinition.Name, subObject) : CreateObjectReference(propertyDefinition, subObject));
                }
                else if (rawSubObject is IProvidedObject)
                {
                    IProvidedObject subObject = (IProvidedObject)rawSubObject;
                    propertiesElements.Add(PersistedProvidedObjectReference(propertyDefinition.Name, subObject));
                }
                else if (rawSubObject is IDefinedObject)
                {
                    propertiesElements.Add(PersistObject(propertyDefinition.Name, (IDefinedObject)rawSubObject));
                }
                else
                {
                    // The property name becomes the element name passed to the serializer manager.
                    propertiesElements.Add(_serializerManager.Serialize(propertyDefinition.Name, rawSubObject));
                }
            }
        }
        /// <summary>
        /// Builds &lt;Reference Parent_Name="Owner" Ref_Id="42"/&gt; for a single-valued property.
        /// Collection and dictionary definitions omit Parent_Name, so collection items carry only
        /// Ref_Id.
        /// </summary>
        private XElement CreateObjectReference<T>(IPropertyDefinition parentDefinition, T subObject)
            where T : IIdentifiableDefinedObject
        {
            List<XObject> subElements = new List<XObject>();
            if (!(parentDefinition is ICollectionDefinition) && !(parentDefinition is IDictionaryDefinition))
            {
                subElements.Add(new XAttribute("Parent_Name", parentDefinition.Name));
            }
            subElements.Add(new XAttribute("Ref_Id", subObject.Id));
            return new XElement("Reference", subElements);
        }
        private XDocument GenerateBaseDocument(string rootName)
        {
            _logger.Trace("Generate Base document");
            // The caller's root name wraps the packages node, to which Generate later adds the
            // Root element and the hash attribute.
            return new XDocument(new XElement(rootName, _upgradeManager.BuildPackagesNode()));
        }

        /// <summary>
        /// Static, so every engine instance writes to the shared "Common" log channel.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger("Common");
    }
}
