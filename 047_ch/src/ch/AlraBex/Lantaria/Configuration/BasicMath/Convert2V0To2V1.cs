using System.Xml.XPath;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Extension;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.BasicMath;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Persistance.Engine;

namespace ch.AlraBex.Lantaria.Configuration.BasicMath
{
	#region Legacy Version Upgrade



	#region Convert to Version 2.1 

	// This class will conver the standardized version 2.0 into version 2.1
	//
	// It will add a status element to each variable that has none.
	internal class Convert2V0To2V1 : XmlUpgradeBase
	{
		public Convert2V0To2V1(PackageIdentifier packageIdentifier, Version fromVersion, Version toVersion)
			: base(packageIdentifier, fromVersion, toVersion)
		{
		}

		#region Overrides of XmlUpgradeBase

		public override XDocument Execute(XDocument source)
		{
			Logger.Information(
				"Convert2V0To2V1 execute upgrade from '" + FromVersion + "' to '" + ToVersion + "." + 
				"Problem during upgrade xml document for Package '" + PackageIdentifier.Name + "' with id '" + PackageIdentifier.Identifier + "' .");

			var doc = source.ToXmlDocument();
			// Only variable elements directly under a variables element are visited.
			var variables = doc.SelectNodes("//variables/variable");

			if (variables != null)
			{
				foreach (System.Xml.XmlNode variable in variables)
				{
					// The nearest enclosing package element; when there is none the quality name
					// becomes just ".ValidFlag".
					var parentalPackage = variable.SelectSingleNode(@"ancestor::package[1]");
					var status = variable.SelectSingleNode("status");
					// Variables that already have a status are left untouched, so running the step
					// twice adds no second status.
					if (status == null)
					{
						status = doc.CreateElement("status");
						variable.AppendChild(status);
						var att = doc.CreateAttribute("active");
						att.Value = "true";
						status.Attributes.Append(att);
						att = doc.CreateAttribute("qualityName");
						// The quality name is the parent package's qualityName plus ".ValidFlag";
						// with package "Pump1" it becomes "Pump1.ValidFlag", without one just
						// ".ValidFlag".
						att.Value = (parentalPackage!=null ?  parentalPackage.Attributes?["qualityName"]?.Value : string.Empty) + ".ValidFlag";
						status.Attributes.Append(att);
						att = doc.CreateAttribute("configType");
						att.Value = "XsdStaticDataEntity";
						status.Attributes.Append(att);
					}
				}
			}

			return doc.ToXDocument();
		}

		public override string ToString() => "Convert2V0To2V1 create Upgrade from version '" + FromVersion + "' to version '" + ToVersion + "' for package '" + PackageIdentifier.Name + "' with id '" + PackageIdentifier.Identifier + "'.";
		#endregion
	}

	#endregion
	#region Convert to Version 2.2

	// This class will conver the standardized version 2.1 into version 2.2
	//
	// It will adapt the Scaled Variable to the new naming convention for quality variables
	internal class Convert2V1To2V2 : XmlUpgradeBase
	{
		public Convert2V1To2V2(PackageIdentifier packageIdentifier, Version fromVersion, Version toVersion)
			: base(packageIdentifier, fromVersion, toVersion)
		{
		}


		#region Overrides of XmlUpgradeBase

		public override XDocument Execute(XDocument source)
		{
			Logger.Information(
				"Convert2V1To2V2 execute upgrade from '" + FromVersion + "' to '" + ToVersion + "." + 
				"Problem during upgrade xml document for Package '" + PackageIdentifier.Name + "' with id '" + PackageIdentifier.Identifier + "' .");

			var doc = source.ToXmlDocument();
			// Unlike the 2.1 step, every variable element anywhere in the document is visited.
			var variables = doc.SelectNodes("//variable");

			if (variables != null)
			{
				foreach (System.Xml.XmlNode variable in variables)
				{
					// Variables without a status element or without a qualityName attribute are
					// skipped.
					var status = variable.SelectSingleNode("status")?.Attributes?["qualityName"];
					if (status != null)
					{
						// Inserts ".Quality" in front of the matched suffix, so "Pump1.ValidFlag"
						// becomes "Pump1.Quality.ValidFlag";
						// AliveFlag and InToleranceFlag change the same way.
						status.Value = System.Text.RegularExpressions.Regex.Replace(status.Value, @"\.(Valid|Alive|InTolerance)", @".Quality.$1", System.Text.RegularExpressions.RegexOptions.Compiled);
					}
				}
			}

			return doc.ToXDocument();
		}

		public override string ToString() =>"Convert2V1To2V2 create Upgrade from version '" + FromVersion + "' to version '" + ToVersion + "' for package '" + PackageIdentifier.Name + "' with id '" + PackageIdentifier.Identifier + "'.";
        #endregion
	}

	#endregion

	#region Convert to Version 2.3

	// This class will conver the standardized version 2.2 into version 2.3
	//
	// It will add the alarm state entities
	internal class Convert2V2To2V3() : GenericXmlUpgrade(GlobalProvider.PackageId, new Version(2, 2), new Version(2, 3), DoUpdate)
	{
		public static XDocument DoUpdate(XDocument document)
		{
			// Alarm states are added both for entities nested as variable items and for top-level
			// static data entities.
			Common.Configuration.Serialization.Conversion.UpdaterHelper.StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "XsdVariables/XsdVariablesItem/XsdItem");
			Common.Configuration.Serialization.Conversion.UpdaterHelper.StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "XsdStaticDataEntity");
			return document;
		}
	}

	#endregion

	#endregion


	internal static class SerializationVersionConversions
	{
		/// <summary>
		/// Get all package upgrades.
		/// </summary>
		public static IEnumerable<IPackageUpgrade> GetPackagesUpgrades()
		{

			// Ordered by version so each step gets the output of the one before; 1.0 to 2.0 also
			// needs the standard package at 2.0.
			var list = new List<IPackageUpgrade>
			{
				// V1.0 to V2.0
				new Lantaria.Persistance.Engine.Xml.Upgrades.XsltUpgrade(GlobalProvider.PackageId, new Version(1, 0), new Version(2, 0),
					System.Reflection.Assembly.GetExecutingAssembly(),
					"Ch.AlraBex.Lantaria.Common.Configuration.BasicMath.Lantaria_Configuraton_V1_to_V2_Transform.xsl",
					new List<Tuple<PackageIdentifier, Version>>
						{
							new Tuple<PackageIdentifier, Version>(
								PackageIdentifier.Standard,
								new Version(2, 0))
						}),
				
				// V2.0 to V2.1
				new Convert2V0To2V1(GlobalProvider.PackageId , new Version(2, 0), new Version(2, 1)),

				// V2.1 to V2.2
				new Convert2V1To2V2(GlobalProvider.PackageId , new Version(2, 1), new Version(2, 2)),

				// V2.2 to V2.3
				new Convert2V2To2V3()

			};

			return list;
		}
	}

}
