// Stands in for the OPC UA binary type dictionary schema classes (Opc.Ua.Schema.Binary), read with XmlSerializer.
using System.Xml;
using System.Xml.Serialization;

namespace Opc.Ua.Schema.Binary
{
	[XmlType(Namespace = "http://opcfoundation.org/BinarySchema/")]
	[XmlRoot(Namespace = "http://opcfoundation.org/BinarySchema/", IsNullable = false)]
	public class TypeDictionary
	{
		[XmlElement("OpaqueType", typeof(OpaqueType))]
		[XmlElement("EnumeratedType", typeof(EnumeratedType))]
		[XmlElement("StructuredType", typeof(StructuredType))]
		public TypeDescription[] Items { get; set; }

		[XmlAttribute]
		public string TargetNamespace { get; set; }
	}

	[XmlInclude(typeof(StructuredType))]
	[XmlInclude(typeof(OpaqueType))]
	[XmlInclude(typeof(EnumeratedType))]
	[XmlType(Namespace = "http://opcfoundation.org/BinarySchema/")]
	public class TypeDescription
	{
		[XmlAttribute]
		public string Name { get; set; }

		[XmlIgnore]
		public XmlQualifiedName QName { get; set; }
	}

	[XmlType(Namespace = "http://opcfoundation.org/BinarySchema/")]
	public class OpaqueType : TypeDescription
	{
	}

	[XmlType(Namespace = "http://opcfoundation.org/BinarySchema/")]
	public class EnumeratedType : OpaqueType
	{
		[XmlElement("EnumeratedValue")]
		public EnumeratedValue[] Value { get; set; }
	}

	[XmlType(Namespace = "http://opcfoundation.org/BinarySchema/")]
	public class EnumeratedValue
	{
		[XmlAttribute]
		public string Name { get; set; }

		[XmlAttribute]
		public int Value { get; set; }
	}

	[XmlType(Namespace = "http://opcfoundation.org/BinarySchema/")]
	public class StructuredType : TypeDescription
	{
		[XmlElement("Field")]
		public FieldType[] Field { get; set; }

		[XmlAttribute]
		public XmlQualifiedName BaseType { get; set; }
	}

	[XmlType(Namespace = "http://opcfoundation.org/BinarySchema/")]
	public class FieldType
	{
		[XmlAttribute]
		public string Name { get; set; }

		[XmlAttribute]
		public XmlQualifiedName TypeName { get; set; }

		[XmlAttribute]
		public uint Length { get; set; }

		[XmlIgnore]
		public bool LengthSpecified { get; set; }

		[XmlAttribute]
		public string LengthField { get; set; }

		[XmlAttribute]
		public bool IsLengthInBytes { get; set; }

		[XmlAttribute]
		public string SwitchField { get; set; }

		[XmlAttribute]
		public uint SwitchValue { get; set; }

		[XmlAttribute]
		public string Terminator { get; set; }
	}
}
