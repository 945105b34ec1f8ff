/*
 * An upgrade step whose document transformation is a function supplied by the caller. The package,
 * versions and prerequisites go to XmlUpgradeBase. Execute logs the step and then returns whatever
 * the function produces. The four-argument overload supplies an empty prerequisite list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NLog;

namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml
{
    public class GenericXmlUpgrade : XmlUpgradeBase
    {
        private readonly Func<XDocument, XDocument> m_actionToRun;

        public GenericXmlUpgrade(PackageIdentifier packageIdentifier,
                                 Version fromVersion,
                                 Version toVersion,
                                 Func<XDocument, XDocument> actionToRun,
                                 List<Tuple<PackageIdentifier, Version>> preRequisite)
            : base(packageIdentifier, fromVersion, toVersion, preRequisite)
        {
            if (actionToRun == null)
            {
                throw new ArgumentNullException(nameof(actionToRun));
            }

            // Only the function is checked for null here; the other arguments are passed straight
            // to the base constructor.
            m_actionToRun = actionToRun;
        }

        public GenericXmlUpgrade(PackageIdentifier packageIdentifier,
                                 Version fromVersion,
                                 Version toVersion,
                                 Func<XDocument, XDocument> actionToRun)
            : this(packageIdentifier, fromVersion, toVersion, actionToRun, new List<Tuple<PackageIdentifier, Version>>())
        {
        }

        public override XDocument Execute(XDocument source)
        {
            Logger.Information($"Executing command to upgrade from version {FromVersion} to version {ToVersion} ({PackageIdentifier.Name} {PackageIdentifier.Identifier})");

            // The function's result, whether a changed source or a new document, becomes the input
            // of the next step in the chain.
            return m_actionToRun(source);
        }

        public override string ToString()
        {
            return $"Executing command to upgrade from version {FromVersion} to version {ToVersion} ({PackageIdentifier.Name} {PackageIdentifier.Identifier})";
        }
    }
}
