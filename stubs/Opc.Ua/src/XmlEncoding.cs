// Stands in for the OPC UA stack's XML encoder and decoder: fields are elements in the pushed namespace, a variant holds one element named by its built-in type.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Opc.Ua
{
	public class XmlEncoder : IEncoder
	{
		private readonly XmlWriter _writer;

		private readonly Stack<string> _namespaces = new Stack<string>();

		public bool UseReversibleEncoding => true;

		public XmlEncoder(XmlWriter writer)
		{
			_writer = writer;
			_namespaces.Push(Namespaces.OpcUaXsd);
		}

		public void PushNamespace(string namespaceUri)
		{
			_namespaces.Push(namespaceUri);
		}

		public void PopNamespace()
		{
			_namespaces.Pop();
		}

		public void WriteBoolean(string fieldName, bool value)
		{
			WriteField(fieldName, XmlConvert.ToString(value));
		}

		public void WriteInt32(string fieldName, int value)
		{
			WriteField(fieldName, XmlConvert.ToString(value));
		}

		public void WriteUInt32(string fieldName, uint value)
		{
			WriteField(fieldName, XmlConvert.ToString(value));
		}

		public void WriteDouble(string fieldName, double value)
		{
			WriteField(fieldName, XmlConvert.ToString(value));
		}

		public void WriteString(string fieldName, string value)
		{
			WriteField(fieldName, value);
		}

		public void WriteVariant(string fieldName, Variant value)
		{
			if (fieldName != null)
			{
				_writer.WriteStartElement(fieldName, _namespaces.Peek());
			}
			if (value.Value != null)
			{
				string text = value.Value is DateTime time ? XmlConvert.ToString(time, XmlDateTimeSerializationMode.RoundtripKind) : Convert.ToString(value.Value, CultureInfo.InvariantCulture);
				_writer.WriteElementString(TypeInfo.Construct(value.Value).BuiltInType.ToString(), Namespaces.OpcUaXsd, text);
			}
			if (fieldName != null)
			{
				_writer.WriteEndElement();
			}
		}

		private void WriteField(string fieldName, string text)
		{
			if (fieldName == null)
			{
				_writer.WriteString(text);
				return;
			}
			_writer.WriteStartElement(fieldName, _namespaces.Peek());
			if (text != null)
			{
				_writer.WriteString(text);
			}
			_writer.WriteEndElement();
		}
	}

	public class XmlDecoder : IDecoder
	{
		private readonly XmlReader _reader;

		private readonly Stack<string> _namespaces = new Stack<string>();

		public IServiceMessageContext Context { get; }

		public XmlDecoder(XmlReader reader, IServiceMessageContext context)
		{
			_reader = reader;
			Context = context;
			_namespaces.Push(Namespaces.OpcUaXsd);
		}

		public void PushNamespace(string namespaceUri)
		{
			_namespaces.Push(namespaceUri);
		}

		public void PopNamespace()
		{
			_namespaces.Pop();
		}

		public XmlQualifiedName Peek(XmlNodeType nodeType)
		{
			_reader.MoveToContent();
			return _reader.NodeType == nodeType ? new XmlQualifiedName(_reader.LocalName, _reader.NamespaceURI) : null;
		}

		public bool ReadBoolean(string fieldName)
		{
			string text = ReadField(fieldName);
			return text != null && XmlConvert.ToBoolean(text);
		}

		public int ReadInt32(string fieldName)
		{
			string text = ReadField(fieldName);
			return text == null ? 0 : XmlConvert.ToInt32(text);
		}

		public uint ReadUInt32(string fieldName)
		{
			string text = ReadField(fieldName);
			return text == null ? 0u : XmlConvert.ToUInt32(text);
		}

		public double ReadDouble(string fieldName)
		{
			string text = ReadField(fieldName);
			return text == null ? 0.0 : XmlConvert.ToDouble(text);
		}

		public string ReadString(string fieldName)
		{
			return ReadField(fieldName);
		}

		public Variant ReadVariant(string fieldName)
		{
			if (fieldName != null && !_reader.IsStartElement(fieldName, _namespaces.Peek()))
			{
				return Variant.Null;
			}
			if (fieldName != null && _reader.IsEmptyElement)
			{
				_reader.Read();
				return Variant.Null;
			}
			if (fieldName != null)
			{
				_reader.ReadStartElement();
			}
			Variant value = Variant.Null;
			if (_reader.MoveToContent() == XmlNodeType.Element && Enum.TryParse(_reader.LocalName, out BuiltInType builtInType))
			{
				string text = _reader.ReadElementContentAsString();
				Type type = TypeInfo.GetSystemType(builtInType, ValueRanks.Scalar);
				if (type == typeof(DateTime))
				{
					value = new Variant(XmlConvert.ToDateTime(text, XmlDateTimeSerializationMode.RoundtripKind));
				}
				else if (type == typeof(Uuid))
				{
					value = new Variant(new Uuid(new Guid(text)));
				}
				else
				{
					value = new Variant(typeof(IConvertible).IsAssignableFrom(type) ? Convert.ChangeType(text, type, CultureInfo.InvariantCulture) : text);
				}
			}
			if (fieldName != null)
			{
				_reader.ReadEndElement();
			}
			return value;
		}

		private string ReadField(string fieldName)
		{
			if (fieldName == null)
			{
				return _reader.ReadContentAsString();
			}
			if (!_reader.IsStartElement(fieldName, _namespaces.Peek()))
			{
				return null;
			}
			return _reader.ReadElementContentAsString();
		}
	}
}
