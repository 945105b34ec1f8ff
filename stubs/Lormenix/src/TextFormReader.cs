// Stand-in for the form designer's reader of its text (XML) form: steps from element to element and gives each
// element's name and attributes
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Lormenix.FormDesigner
{
	public interface IReader : IDisposable
	{
		string Name { get; }

		IDictionary<string, string> Attributes { get; }

		bool Read();
	}

	public class TextFormReader : IReader
	{
		private readonly XmlReader m_reader;

		public TextFormReader(TextReader textReader)
		{
			m_reader = XmlReader.Create(textReader, new XmlReaderSettings { IgnoreComments = true, IgnoreWhitespace = true });
		}

		public string Name { get; private set; }

		public IDictionary<string, string> Attributes { get; } = new Dictionary<string, string>();

		public bool Read()
		{
			Attributes.Clear();
			while (m_reader.Read())
			{
				if (m_reader.NodeType != XmlNodeType.Element)
				{
					continue;
				}
				Name = m_reader.Name;
				if (m_reader.MoveToFirstAttribute())
				{
					do
					{
						Attributes[m_reader.Name] = m_reader.Value;
					}
					while (m_reader.MoveToNextAttribute());
					m_reader.MoveToElement();
				}
				return true;
			}
			return false;
		}

		public void Dispose()
		{
			m_reader.Dispose();
		}
	}
}
