/*
 * Upgrades this package's persisted configuration from version 1.0 to 2.0, with no dependencies on
 * other packages. The old Configurations element under Data is replaced by an
 * OpcServersSystemConfiguration element that keeps its id. A complex-array property is added that
 * lists each old Server as a Data element of simple properties built from its attributes.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

using ch.AlraBex.Lantaria.Persistance.Engine.Xml;

namespace ch.AlraBex.Lantaria.OpcServer.Utils.Serialization.Updaters
{
	internal class UpdaterV0100ToV0200 : GenericXmlUpgrade
	{
		#region Constructors

		public UpdaterV0100ToV0200()
			: base(GlobalProvider.PackageId, new(1, 0), new(2, 0), Update,
				new List<Tuple<PackageIdentifier, Version>>())
		{
		}

		#endregion

		#region Members

		private static XDocument Update(XDocument document)
		{
			// Expects the layout produced by FirstStructureUpdater: a Data element under the root,
			// holding Configurations with an id attribute and a Servers child.
			var identificationElement = document.Root.Element("Data");

			var configurationElements = identificationElement.Element("Configurations");

			// The detached element keeps its children, so the servers are still read from it
			// below.
			configurationElements.Remove();

			var opcServersSystemConfigurationElement =
				new XElement("OpcServersSystemConfiguration",
					new XAttribute("type", "f0685ba9-60b9-4ee8-8f51-6009bd0662e5"),
					new XAttribute("id", configurationElements.Attribute("id").Value),
					new XAttribute("version", "version"));

			identificationElement.Add(opcServersSystemConfigurationElement);

			var xmlOpcServers = new List<XElement>();

			// A Server with every attribute except ApplicationId yields five SimpleProperty
			// children. Lacking any other attribute aborts the upgrade.
			foreach (var oldOpcServer in configurationElements.Element("Servers").Elements("Server"))
			{
				var childElements = new List<XElement>();

				CreateNewProperty(oldOpcServer, "CompanyName", "CompanyName", "string", childElements);
				CreateNewProperty(oldOpcServer, "ApplicationName", "ApplicationName", "version", childElements);
				CreateNewProperty(oldOpcServer, "ApplicationId", "ApplicationId", "string", childElements, false);
				CreateNewProperty(oldOpcServer, "ServerId", "ServerId", "version", childElements);
				CreateNewProperty(oldOpcServer, "ServerName", "ServerName", "version", childElements);
				CreateNewProperty(oldOpcServer, "DataAccessType", "DataAccessType", "DataAccessType", childElements);

				xmlOpcServers.Add(
					new XElement("Data",
						new XAttribute("definitionId", "54988422-b823-4c53-a688-de6c8f428e0c"),
						childElements));
			}

			var serversXmlProperty =
				new XElement("Property",
					new XAttribute("type", "complexArray"), xmlOpcServers);

			identificationElement.Add(serversXmlProperty);

			return document;
		}

		/// <summary>
		/// Copies one attribute into a SimpleProperty named newAttributeName with the given type
		/// tag. A missing optional attribute is skipped, and a missing required one throws with the
		/// element's text in the message.
		/// </summary>
		private static void CreateNewProperty(XElement oldOpcServer, string oldAttributeName, string newAttributeName,
			string type,
			List<XElement> childElements, bool required = true)
		{
			var attribute = oldOpcServer.Attribute(oldAttributeName);

			if (attribute is not null)
			{
				childElements.Add(new XElement("SimpleProperty",
					new XAttribute("name", newAttributeName),
					new XAttribute("value", attribute.Value),
					new XAttribute("type", type)));
			}
			else if (required)
			{
				throw new ArgumentException(
					"Cannot find required attribute with name " + oldAttributeName + " in element " +
					oldOpcServer.Value);
			}
		}

		#endregion
	}
}
