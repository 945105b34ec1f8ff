/*
 * Defines the XML upgrade step that moves this package's persisted configuration from version 1.0
 * to 1.1 by adding a generic EnableState entity with a fixed identifier to the Telvodex2Card
 * configuration.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion.UpdaterHelper;
using ch.AlraBex.Lantaria.Persistance.Engine;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Belrevia;

namespace ch.AlraBex.Lantaria.Configuration.Belrevia
{
	/// <summary>
	/// Upgrades the Belrevia configuration form version 1.0 to version 1.1
	/// </summary>
	class Convert1V0To1V1 : GenericXmlUpgrade
	{
		public Convert1V0To1V1()
			: base(Telvodex2GlobalProvider.PackageId, new Version(1, 0), new Version(1, 1), DoUpdate)
		{
		}

		private static XDocument DoUpdate(XDocument document)
		{
			// The helper's return value is not used; the same document instance that was passed in
			// is handed back to the upgrade.
			StatesConfigurationNodesHelper.AddGenericStateEntities(document,
				"Telvodex2Card",
				new List<(string, Guid)> { ("EnableState", Guid.Parse("799F509C-1B1E-42AC-8033-B92D740EFF82")) }
			);

			return document;
		}
	}
}
