/*
 * Builds and attaches the XML elements for persisted properties, references and named children,
 * writing every value through XmlConvertExtension.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml
{
	public static partial class XmlPersistanceHelper
	{
		public static XElement GeneratePropertyElement<T>(string name, T value, string type)
		{
			// A null value yields no element, and the caller receives null.
			if (value == null)
			{
				return null;
			}

			// Without a name, the Name attribute is left out and only Value and Type are written.
			if (name == null)
			{
				return new XElement(ElementNames.Property, new XAttribute(AttributeNames.Value, XmlConvertExtension.Write(value)), new XAttribute(AttributeNames.Type, XmlConvertExtension.Write(type)));
			}

			return new XElement(ElementNames.Property, new XAttribute(AttributeNames.Name, XmlConvertExtension.Write(name)), new XAttribute(AttributeNames.Value, XmlConvertExtension.Write(value)), new XAttribute(AttributeNames.Type, XmlConvertExtension.Write(type)));
		}

		public static void AddElementToSubCollection(this XElement parent, string collectionName, XElement childElement)
		{
			// First throws InvalidOperationException when no sub-collection has the requested
			// name, and every SubCollection child needs a Name attribute or the lookup hits a null
			// reference.
			parent.Elements(ElementNames.SubCollection).First(o => o.Attribute(AttributeNames.Name).Value == collectionName).Add(childElement);
		}

		public static void AddElementToSubDictionary(XElement parent, string dictionaryName, XElement childElement)
		{
			parent.Elements(ElementNames.SubDictionary).First(o => o.Attribute(AttributeNames.Name).Value == dictionaryName).Add(childElement);
		}

		public static void AddElementToElement(this XElement parent, string childName, XElement child)
		{
			// An existing Name attribute is overwritten rather than added again, since an element
			// cannot hold two attributes with one name.
			var nameAttribute = child.Attribute(AttributeNames.Name);
			if (nameAttribute != null)
			{
				nameAttribute.Value = childName;
			}
			else
			{
				child.Add(new XAttribute(AttributeNames.Name, childName));
			}
			parent.Add(child);
		}

		public static XElement GenerateReference(string referenceName, int? otherElementId)
		{
			// Without a target id, no reference element is built.
			if (otherElementId == null)
			{
				return null;
			}

			return new XElement(ElementNames.Reference, new XAttribute(AttributeNames.ReferenceName, XmlConvertExtension.Write(referenceName)), new XAttribute(AttributeNames.RootElementIdAttribute, XmlConvertExtension.Write(otherElementId.Value)));
		}
	}
}
