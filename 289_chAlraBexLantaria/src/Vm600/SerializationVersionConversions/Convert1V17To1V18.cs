/*
 * Upgrades Vm600 XML documents from 1.17 to 1.18 by applying two modifications in one call. The
 * first is a property-value change keyed by the ReferenceInput type, the MeasureRemoval
 * sub-object, the ChannelConfiguration type and the IsOk property. The second is a sub-object name
 * change involving IsAvailable and SensitivityReference.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Persistance.Helpers;
using static System.String;

namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions
{
    internal class Convert1V17To1V18 : GenericXmlUpgrade
    {
        public Convert1V17To1V18()
            : base(Standard.Vm600.GlobalProvider.PackageId, new Version(1, 17), new Version(1, 18), DoUpdate)
        { }

        private static XDocument DoUpdate(XDocument document)
        {
            const string SensitivityReferenceInput = "ch.AlraBex.Lantaria.Vm600.ReferenceInput";
            const string SensitivityReferenceInputSubObjectName = "SensitivityReference";
            const string MeasureRemovalSubObjectName = "MeasureRemoval";
            const string ChannelConfiguration = "ch.AlraBex.Lantaria.Vm600.ChannelConfiguration";
            const string Ok = "IsOk";
            const string Available = "IsAvailable";
            // Inside DoUpdate this local Empty hides the String.Empty brought in by the static
            // using. Both modifications therefore receive the text EMPTY_VALUE, not an empty
            // string.
            const string Empty = "EMPTY_VALUE";

            var conversions = new List<XmlObjectModification>
            {
                new XmlObjectPropertyValueModification(SensitivityReferenceInput, MeasureRemovalSubObjectName, ChannelConfiguration,
                    Ok, Empty, null),
                new XmlObjectSubObjectNameModification(Available, SensitivityReferenceInputSubObjectName, Empty)
            };

            document.ApplyObjectModifications(conversions);

            return document;
        }
    }
}
