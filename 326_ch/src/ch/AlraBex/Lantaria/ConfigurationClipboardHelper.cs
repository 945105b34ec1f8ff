/*
 * Moves configuration objects through the clipboard as XML text. Copying saves the object with
 * ConfigurationPersistanceManager into an in-memory stream, reads it back as a string and hands it
 * to ClipboardHelper under a caller-chosen format name. Pasting fetches the string for that
 * format, re-encodes it as UTF-8 and loads it into a new object. Copy and paste must use the same
 * format name, and for configuration nodes that name is the node type's Id.
 */
using System.IO;
using System.Linq;
using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.Common.Windows;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;

namespace ch.AlraBex.Lantaria
{
	public static class ConfigurationClipboardHelper
	{
		public static void CopyConfigurationNodeToClipboard(IConfigurationNode configurationNode)
		{
			CopyToClipboard(configurationNode.Type.Id.ToString(), configurationNode);
		}

		public static void CopyToClipboard<T>(string formatName, T configurationNode) where T : IDefinedObject
		{
			string serializedXml;
			using (var memoryStream = new Aethon.IO.SmallBlockMemoryStream())
			{
				var persistanceManager = ConfigurationPersistanceManager.Instance;
				persistanceManager.Save(memoryStream, configurationNode, true);

				memoryStream.Flush();

				// Rewind after saving; otherwise the reader starts at the end and returns an empty
				// string.
				memoryStream.Position = 0;

				using (var sr = new StreamReader(memoryStream))
				{
					serializedXml = sr.ReadToEnd();
				}
			}
			// Pasting has to ask for the same format name.
			ClipboardHelper.CopySerializedXmlToClipboard(serializedXml, formatName, configurationNode.GetType().FullName);
		}

		public static bool TryGetConfigurationNodeFromClipboard(string formatName, out IConfigurationNode configurationNode, out System.Collections.Generic.IEnumerable<ReferencingRequest> unresolvedReferencingRequests)
		{
			return TryGetFromClipboard(formatName, out configurationNode, out unresolvedReferencingRequests);
		}

		public static bool TryGetFromClipboard<T>(string formatName, out T configurationNode, out System.Collections.Generic.IEnumerable<ReferencingRequest> unresolvedReferencingRequests) where T : class, IDefinedObject
		{
			string serializedXml;
			// When the clipboard holds no data in that format, the result is a null node, an empty
			// request list and false.
			if (!ClipboardHelper.TryGetSerializedXmlFromClipboard(formatName, out serializedXml))
			{
				configurationNode = null;
				unresolvedReferencingRequests = Enumerable.Empty<ReferencingRequest>();
				return false;
			}

			using (var memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(serializedXml)))
			{
				var persistanceManager = ConfigurationPersistanceManager.Instance;
				bool requestReloadOfAssembly;
				configurationNode = persistanceManager.Load<T>(memoryStream, out requestReloadOfAssembly, out unresolvedReferencingRequests, true, true);
			}
			// The reload flag from Load is discarded; success means Load produced a non-null node
			// of type T.
			return configurationNode != null;
		}
	}
}
