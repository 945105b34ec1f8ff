namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml;

public static class SerializationConstants
{
    public const string SERIALIZATION_OBJECT_IDENTIFIER_ATTRIBUTE_NAME = XmlObject.NODE_IDENTIFIER;
}
