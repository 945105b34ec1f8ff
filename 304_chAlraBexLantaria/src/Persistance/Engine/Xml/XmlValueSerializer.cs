/*
 * Base for the value serializers: subclasses supply typed Parse and Export. The untyped
 * ParseObject and ExportObject let XmlSerializersManager keep serializers of different T in one
 * dictionary.
 */
using ch.AlraBex.Lantaria.Persistance.Engine.Xml.Serializers;

namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml
{
	public abstract class XmlValueSerializer<T> : IValueSerializer<T>, IXmlValueSerializer
	{
		public abstract T Parse(string xmlValue);
		public abstract string Export(T value);

		public virtual string GetPersistanceType()
		{
			// By default the persisted type name is the CLR full name of T.
			return typeof(T).FullName;
		}

		public object ParseObject(string xmlValue)
		{
			return Parse(xmlValue);
		}

		public string ExportObject(object objectToSerialize)
		{
			// The cast throws InvalidCastException when the object is not a T.
			return Export((T)objectToSerialize);
		}
	}
}
