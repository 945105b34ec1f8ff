/*
 * Upgrades Vm600 XML documents from 1.19 to 1.20 by carrying the IsUserConfigurationLocked flag of
 * MeasurementSetupItem and MeasurementSetupFunction objects over to the ModuleTask type. Each
 * matched object queues one XmlObjectNewPropertyModification holding the flag and the IsTask
 * attribute value of its parent element, and the queue is applied in one call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Helpers;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml.Upgrades;

namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions
{
    public class Convert1V19To1V20 : GenericXmlUpgrade
    {
        public Convert1V19To1V20()
            : base(Standard.Vm600.GlobalProvider.PackageId, new Version(1, 19), new Version(1, 20), DoUpdate)
        { }

        private static XDocument DoUpdate(XDocument document)
        {
            var objects = document.GetObjects("MeasurementSetupItem", new[] { "IsUserConfigurationLocked" }, null, null, null)
                                  .Union(document.GetObjects("MeasurementSetupFunction", new[] { "IsUserConfigurationLocked" }, null, null, null))
                                  .ToList();

            var modifications = new List<XmlObjectModification>();

            foreach (var o in objects)
            {
                const string locked = "IsUserConfigurationLocked";
                const string AttributeTypeProperty = "IsTask";
                const string ModuleTaskSerializedType = "ch.AlraBex.Lantaria.Vm600.ModuleTask";

                // An object without the flag still yields a modification: it gets a default
                // property typed BOOLEAN_TYPE with the value "false". When the flag is present, it
                // is copied with its original name, type and value text.
                var lockedProperty = o.PropertyValuesByName.TryGetValue(locked, out var val) ? new XmlProperty(val.PropertyName, val.PropertyType, val.PropertyValue)
                                                                                             : new XmlProperty(locked, XmlUpgradeNodeTypeHelper.BOOLEAN_TYPE, System.Xml.XmlConvert.ToString(false));

                var parent = o.ObjectNode.Parent;
                // Single throws InvalidOperationException if the parent element has no IsTask
                // attribute. An XML element cannot hold two attributes with the same name, so a
                // duplicate cannot occur.
                var attribute = parent.Attributes(AttributeTypeProperty).Single();

                modifications.Add(new XmlObjectNewPropertyModification(ModuleTaskSerializedType, lockedProperty, attribute.Value));
            }

            document.ApplyObjectModifications(modifications);
			
			return document;
        }
    }
}
