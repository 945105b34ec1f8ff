/*
 * Converts an older document whose root is "configuration" into the packaged layout. The result is
 * a root named OpcConfigurations holding an identification tagged with this package id at version
 * 1.0, plus a typed Data element wrapping the old Configurations element. That version 1.0 is the
 * starting point for UpdaterV0100ToV0200.
 */
using System.Xml.Linq;

using ch.AlraBex.Lantaria.Persistance.Engine.Xml;

namespace ch.AlraBex.Lantaria.OpcServer.Utils.Serialization
{
	public class FirstStructureUpdater : IStructureUpdater
	{
		public bool IsExecutionRequired(XDocument document)
		{
			var rootNode = document.Root;

			// Only documents with the old root name are rewritten; a document without a root is
			// left as is.
			return rootNode is not null && rootNode.Name == PREVIOUS_ROOT_NODE;
		}

		public XDocument Execute(XDocument document)
		{
			// Create new identifier node.
			var xmlIdentifier = new XElement("Identification",
				new XElement("Id",
					new XAttribute("type", "packagedId"),
					new XAttribute("packageId", GlobalProvider.PackageId.Identifier),
					new XAttribute("version", new System.Version(1, 0))));

			// The old Configurations element is carried over unchanged as the Data element's
			// content.
			var configurationsNode = document.Root.Element("Configurations");
			var xmlData = new XElement("Data",
				new XAttribute("type", NODE_TYPE),
				new XAttribute("version", "1.0.0.0"),
				configurationsNode);

			var newDocument = new XDocument(
				new XElement(OpcServerPersistanceManager.ROOT_NODE_NAME,
					xmlIdentifier,
					xmlData));

			// The structure has been updated. Therefore, the hash code must be updated.
			StructureUpdaterManager.ResetHash(newDocument, xmlData.Name.LocalName);

			return newDocument;
		}

		private const string PREVIOUS_ROOT_NODE = "configuration";
		private const string NODE_TYPE = "Lantaria.OpcServer.Utils.OpcServersSystemConfiguration";
	}
}
