using System.Reflection;
using System.Xml;
using System.Xml.Xsl;

namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion;

public static partial class LantariaSerializationVersionConversions
{
	public static void ApplyXslTransformation(XmlDocument document, Assembly assembly, string sheetFileNameAssemblyPath)
	{
		if (document == null)
		{
			throw new ArgumentNullException(nameof(document));
		}
		using Stream sheetStream = assembly.GetManifestResourceStream(sheetFileNameAssemblyPath);
		if (sheetStream == null)
		{
			throw new ArgumentException(sheetFileNameAssemblyPath, nameof(sheetFileNameAssemblyPath));
		}
		XslCompiledTransform transform = new XslCompiledTransform();
		using (XmlReader sheetReader = XmlReader.Create(sheetStream))
		{
			transform.Load(sheetReader);
		}
		using MemoryStream transformedStream = new MemoryStream();
		using (XmlWriter writer = XmlWriter.Create(transformedStream, transform.OutputSettings))
		{
			transform.Transform(document, null, writer);
		}
		transformedStream.Position = 0L;
		document.Load(transformedStream);
	}
}
