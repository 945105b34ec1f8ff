/*
 * Upgrades Vm600 XML documents from package version 1.20 to 1.21 by applying one
 * CollectionObjectRemover aimed at RelationDescriptor objects in the OutgoingRelations collection.
 * DoUpdate is the delegate handed to the GenericXmlUpgrade base. It ignores the return value of
 * ApplyObjectModifications, so it relies on that call changing the document passed in, and it
 * returns that same instance.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Persistance.Helpers;

namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions
{
    internal class Convert01V20To01V21 : GenericXmlUpgrade
    {
        public Convert01V20To01V21()
            : base(Standard.Vm600.GlobalProvider.PackageId, new Version(1, 20), new Version(1, 21), DoUpdate)
        { }

        private static XDocument DoUpdate(XDocument document)
        {
            var conversions = new List<XmlObjectModification>();

            // rmove outgoing RelationDescriptor
            conversions.Add(new CollectionObjectRemover("ch.AlraBex.Lantaria.Vm600.RelationDescriptor", "CollectionOf_ch.AlraBex.Lantaria.Vm600.RelationDescriptor", "OutgoingRelations"));

            document.ApplyObjectModifications(conversions);

            return document;
        }
    }
}
