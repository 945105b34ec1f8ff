/*
 * A structure updater that replaces an older Versions element with a Packages element. Execution
 * is triggered by a CLRVersion child of the root. Each child of Versions whose name appears in the
 * matching table becomes a Package entry carrying that package's name, identifier and the child's
 * Version value. The Versions node is then removed, and the hash of the Setup element is
 * recomputed into the root's Header attribute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Extension;

namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml
{
    /// <summary>
    /// Class use to convert the Version element to a package base
    /// </summary>
    public class XmlVersionSystemConverter : IStructureUpdater
    {
        private const string PREVIOUS_NODE = "Versions";

        /// <summary>
        /// Maps the element names used under Versions to package identifiers. Children whose names
        /// are not listed here produce no Package entry.
        /// </summary>
        private static readonly Dictionary<string, PackageIdentifier> _versionsMatching = new Dictionary<string, PackageIdentifier>()
        {
            {"MachineLearning", PackageIdentifier.Standard},
            {"SsiIpc4.0", PackageIdentifier.GetPackageIdentifier(new Guid("1C0F4A53-FCA2-4D24-BCE5-4F315B0743D0"))},
            {"HighEfficiencyConditionMonitoring", PackageIdentifier.GetPackageIdentifier(new Guid("F2A43493-59F7-4308-AF4E-68EBCA1DCA45"))},
            {"M111", PackageIdentifier.GetPackageIdentifier(new Guid("3d3b411f-06cd-46a6-a3ba-1dc197a4b280"))},
            {"DynamicMeasurements", PackageIdentifier.GetPackageIdentifier(new Guid("E21EF792-7C0A-42D5-BC18-40F8EE73535B"))},
            {"Ddfm2.8.2", PackageIdentifier.GetPackageIdentifier(new Guid("23E8E34D-0D1F-49CC-987E-07DFE665DD84"))},
            {"Ddfm2.8.3", PackageIdentifier.GetPackageIdentifier(new Guid("01A02455-0F1F-45E9-9249-3EC80D4D2CA6"))},
            {"Ddfm2.8.4", PackageIdentifier.GetPackageIdentifier(new Guid("0BCB1B0D-5DBF-4951-A198-9CCC72BBBA71"))},
            {"Ddfm2.8.5", PackageIdentifier.GetPackageIdentifier(new Guid("a7189fe8-23fb-4061-b2f2-1506aa1108f1"))},
            {"Ddfm3.0.0", PackageIdentifier.GetPackageIdentifier(new Guid("EA3E3A3F-2C04-42FD-B4F9-8E83F6D26F02"))},
        };

        /// <summary>
        /// Verify if the CLRVersion is present in the XML before converting
        /// </summary>
        /// <param name="document">XML document</param>
        /// <returns>True if the document need to be converted</returns>
        public bool IsExecutionRequired(XDocument document)
        {
            if (document == null)
            {
                throw new ArgumentNullException(nameof(document));
            }
            // The trigger is CLRVersion, not Versions. Execute still works when Versions is absent
            // and then only resets the hash.
            return document.Root?.Element("CLRVersion") != null;
        }

        /// <summary>
        /// Convert all version element to package definition header
        /// </summary>
        /// <param name="document">XML document</param>
        /// <returns>Converted document</returns>
        public XDocument Execute(XDocument document)
        {
            if (document == null)
            {
                throw new ArgumentNullException(nameof(document));
            }

            var root = document.Root;

            if (root != null)
            {
                var versionHook = root.Element("Versions");

                if (versionHook != null)
                {
                    // The new Packages element becomes the first child of the root. Every matched
                    // child has to carry a Version attribute, because Attribute returns null when
                    // it is missing and reading Value then throws.
                    root.AddFirst(new XElement("Packages", 
                                    versionHook.Elements()
                                               .Where(e => _versionsMatching.ContainsKey(e.Name.LocalName))
                                               .Select(d => new XElement("Package",
                                                                          new XAttribute("Name",_versionsMatching[d.Name.LocalName].Name),
                                                                          new XAttribute("identifier",_versionsMatching[d.Name.LocalName].Identifier),
                                                                          new XAttribute("Version",d.Attribute("Version").Value)))));

                    // Versions is removed only after its children have been copied into Packages.
                    versionHook.Remove();
                }

                // Runs whenever a root exists, whether or not Versions was found, so Header always
                // reflects the current Setup element.
                StructureUpdaterManager.ResetHash(document, "Setup");
            }

            return document;
        }
    }
}
