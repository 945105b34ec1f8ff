using System;

namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml;

/// <summary>
/// Class which holds the general name strings used for serialization, therefore
/// easily accessible from all performers of serialization/deserialization.
/// </summary>
public static class XmlSerializationConstants
{
    /// <summary>
    /// The name of the serialization root node on which the packages supported
    /// are declared.
    /// </summary>
    public const String PACKAGES_NODE = "Packages";

    /// <summary>
    /// The name of the serialization node that describes a single package.
    /// </summary>
    public const String PACKAGE_NODE = "Package";

    /// <summary>
    /// The name of the serialization property that describes the signature of the
    /// document to serialize.
    /// </summary>
    public const String CONFIG_HASH_PROPERTY = "ConfigSignature";

    /// <summary>
    /// The name of the package.
    /// </summary>
    public const String PACKAGE_NAME = "Name";

    /// <summary>
    /// The version of the package.
    /// </summary>
    public const String PACKAGE_VERSION = "Version";

    /// <summary>
    /// The package identifier: which is a GUID.
    /// </summary>
    public const String PACKAGE_IDENTIFIER = "Identifier";

    /// <summary>
    /// The name of the node type property which tells what is decribed by this
    /// node.
    /// </summary>
    public const String NODE_TYPE = "NodeType";

    /// <summary>
    /// Name of the attribute that describes the type of a property.
    /// </summary>
    public const String PROPERTY_TYPE = "Type";

    /// <summary>
    /// Name of the property that describes the serialized value of a property.
    /// </summary>
    public const String PROPERTY_VALUE = "Value";

    /// <summary>
    /// The name of the node that describes a single property.
    /// </summary>
    public const String PROPERTY_NODE = "Property";

    /// <summary>
    /// The property name.
    /// </summary>
    public const String PROPERTY_NAME = "Name";

    /// <summary>
    /// The name of the node that describes a single object instance.
    /// </summary>
    public const String OBJECT_NODE = "Object";

    /// <summary>
    /// The name of the attribute that gives the name of the object instance being described.
    /// </summary>
    public const String OBJECT_NAME = "Name";

    /// <summary>
    /// The name of the node that describes a single advanced object instance.
    /// </summary>
    public const String PROVIDED_OBJECT_NODE = "ProvidedObject";

    /// <summary>
    /// The name of the attribute that gives the name of the advanced object instance being described.
    /// </summary>
    public const String PROVIDED_OBJECT_NAME = "Name";

    /// <summary>
    /// The name of the attribute that gives the id of the provider of the advanced object instance being described.
    /// </summary>
    public const String PROVIDED_OBJECT_PROVIDER_ID = "ProviderId";

    /// <summary>
    /// The name of the attribute that contains the advanced object instance that being described contains a reference to.
    /// </summary>
    public const String PROVIDED_OBJECT_REFERENCE = "Reference";

    /// <summary>
    /// The name of the attribute that contains the reference type of the advanced object instance being described.
    /// </summary>
    public const String PROVIDED_OBJECT_REFERENCE_TYPE = "ReferenceType";

    /// <summary>
    /// The name of the node of a collection.
    /// </summary>
    public const String COLLECTION_NODE = "Collection";

    /// <summary>
    /// The name of the node property of a collection which identifies
    /// collections.
    /// </summary>
    public const String COLLECTION_NODE_NAME = "Name";

    /// <summary>
    /// Name of the node that identifies dictionaries.
    /// </summary>
    public const String DICTIONARY_NODE = "Dictionary";

    /// <summary>
    /// The name of the node dictionary node which allows to identify dictionaries.
    /// </summary>
    public const String DICTIONARY_NODE_NAME = "Name";

    /// <summary>
    /// The name of a dictionary element.
    /// </summary>
    public const String DICTIONARY_ELEMENT_NODE = "Item";

    /// <summary>
    /// The name of the key in a dictionary.
    /// </summary>
    public const String DICTIONARY_KEY = "Key";

    /// <summary>
    /// The name of the value in a dictionary.
    /// </summary>
    public const String DICTIONARY_VALUE = "Value";

    /// <summary>
    /// Name of an attribute that describes the unique node identification as provided
    /// by the persistance engine.
    /// </summary>
    public const String NODE_IDENTIFIER = "NodeIdentifier";

    /// <summary>
    /// Name of the root element of the configuration document.
    /// </summary>
    public const String CONFIGURATION_NAME = "ConfigurationNode";
}
