using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Xsl;
using ch.AlraBex.Lantaria.Configuration.Serialization;

namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml.Upgrades
{
    /// <summary>
    /// Upgrade class using an embedded Xslt
    /// </summary>
    public class XsltUpgrade : XmlUpgradeBase
    {
        private readonly Assembly m_assembly;
        private readonly string m_xsltFile;

        /// <summary>
        /// Default UpgradeXsltExtractor constructor
        /// </summary>
        /// <param name="packageIdentifier">string Xslt will be affected to</param>
        /// <param name="fromVersion">Version of the XmlFile you want to upgrade</param>
        /// <param name="toVersion">Version you will have after applying the Upgrade. (should be greater than fromVersion)</param>
        /// <param name="assembly">Assembly in which XslTemplate resides.</param>
        /// <param name="xsltFile">Name of embedded XslTemplate file.</param>
        /// <exception cref="ArgumentNullException">Thrown when no <paramref name="assembly"/> or <paramref name="xsltFile"/> is non-null.</exception>
        public XsltUpgrade(PackageIdentifier packageIdentifier, Version fromVersion, Version toVersion, Assembly assembly, string xsltFile, List<Tuple<PackageIdentifier, Version>> preRequisite)
            : base(packageIdentifier, fromVersion, toVersion, preRequisite)
        {
            if (assembly == null)
            {
                throw new ArgumentNullException("assembly");
            }
            if (string.IsNullOrEmpty(xsltFile))
            {
                throw new ArgumentNullException("xsltFile");
            }
            m_assembly = assembly;
            m_xsltFile = xsltFile;
        }

        /// <summary>
        /// Default UpgradeXsltExtractor constructor
        /// </summary>
        /// <param name="packageIdentifier">string Xslt will be affected to</param>
        /// <param name="fromVersion">Version of the XmlFile you want to upgrade</param>
        /// <param name="toVersion">Version you will have after applying the Upgrade. (should be greater than fromVersion)</param>
        /// <param name="assembly">Assembly in which XslTemplate resides.</param>
        /// <param name="xsltFile">Name of embedded XslTemplate file.</param>
        /// <exception cref="ArgumentNullException">Thrown when no <paramref name="assembly"/> or <paramref name="xsltFile"/> is non-null.</exception>
        public XsltUpgrade(PackageIdentifier packageIdentifier, Version fromVersion, Version toVersion, Assembly assembly, string xsltFile)
            : this(packageIdentifier, fromVersion, toVersion, assembly, xsltFile, new List<Tuple<PackageIdentifier, Version>>())
        {
        }

        /// <summary>
        /// Executes the xslt Upgrade for the given xml document
        /// </summary>
        /// <param name="source">Document you want to Upgrade (source for the upgrade)</param>
        /// <exception cref="ArgumentNullException">Thrown if <paramref name="source"/> is <c>null</c> </exception>
        /// <exception cref="ArgumentException">Thrown when source Xml file or XSLT transform file could not be loaded.</exception>
        /// <returns>document upgraded</returns>
        public override XDocument Execute(XDocument source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            // Both streams are disposed in finally, because the returned document is loaded fully
            // before they are closed.
            Stream xmlToProcessStream = new MemoryStream();
            Stream transformedStream = new MemoryStream();
            try
            {
                source.Save(xmlToProcessStream);
                // The stream must be rewound after saving, or the reader would start at its end
                // and see an empty document.
                xmlToProcessStream.Seek(0, SeekOrigin.Begin);
                // GetManifestResourceStream returns null for an unknown resource name; that null
                // surfaces as an exception and is caught below.
                using (Stream xsltFileStream = m_assembly.GetManifestResourceStream(m_xsltFile))
                using (XmlReader xsltFileReader = new XmlTextReader(xsltFileStream))
                using (XmlReader newReader = new XmlTextReader(xmlToProcessStream) { XmlResolver = null })
                using (XmlWriter transformedOutput = new XmlTextWriter(transformedStream, System.Text.Encoding.UTF8))
                {
                    XslCompiledTransform xslt = new XslCompiledTransform();
                    xslt.Load(xsltFileReader);
                    XsltArgumentList args = new XsltArgumentList();
                    XslTransformGuid transformGuidExtension = new XslTransformGuid();
                    // The stylesheet can call the GUID extension through the namespace
                    // "urn:transform-guid".
                    args.AddExtensionObject("urn:transform-guid", transformGuidExtension);
                    xslt.Transform(newReader, args, transformedOutput, new XmlUrlResolver());
                    // Rewind the output before loading, because the writer leaves the position at
                    // the end.
                    transformedStream.Seek(0, SeekOrigin.Begin);
                    return XDocument.Load(transformedStream);
                }
            }
            catch (Exception ex)
            {
                // Only loading-type failures are wrapped as ArgumentException; any other exception
                // is rethrown unchanged.
                if (ex is FileLoadException || ex is FileNotFoundException || ex is BadImageFormatException || ex is NullReferenceException)
                {
                    throw new ArgumentException("Source Xml file or XSLT transform file could not be loaded. The source might not have the right version for the xslt.");
                }
                throw;
            }
            finally
            {
                xmlToProcessStream.Dispose();
                transformedStream.Dispose();
            }
        }
    }
}
