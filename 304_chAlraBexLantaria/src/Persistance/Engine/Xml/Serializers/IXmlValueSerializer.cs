namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml.Serializers;

/// <summary>
/// Interface describing a serializer that is able to serialize or deserialize
/// a type for xml persistance.
/// </summary>
public interface IXmlValueSerializer : IValueSerializer
{
    /// <summary>
    /// Simple method that returns the name of the type to place in the
    /// xml document to describe the serialized value.
    /// </summary>
    string GetPersistanceType();

    /// <summary>
    /// Method allowing to revert a serialized object back to it's original version. This method
    /// is provided with a string wich represents the exact state of the object when it was
    /// serialized.
    /// </summary>
    /// <param name="xmlValue">The xml serialized object from which to rebuild the original object.</param>
    object ParseObject(string xmlValue);

    /// <summary>
    /// Method that allows to serialize an object of a certain type. The caller guarantees that the object
    /// type sent in parameter is of the exact type as the one returned by <see cref="IXmlValueSerializer.GetPersistanceType()"/>,
    /// no extra control is required. 
    /// </summary>
    /// <param name="objectToSerialize">The object to serialize.</param>
    string ExportObject(object objectToSerialize);
}
