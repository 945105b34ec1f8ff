/*
 * Upgrades stored XML from format 1.36 to 1.37 by adding an EnableMaximumValueAlert property, set
 * to false, to each object type named in the list. All of these changes are applied in one
 * SerializationConversionHelper call, and the same document instance is returned.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Standard.Vm600;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions
{
    class Convert01V36To01V37 : GenericXmlUpgrade
    {
        public Convert01V36To01V37()
            : base(GlobalProvider.PackageId, new Version(1, 36), new Version(1, 37), DoUpdate)
        {
        }

        private static XDocument DoUpdate(XDocument document)
        {
            // typeof(bool).ToString() gives "System.Boolean" and bool.FalseString gives "False",
            // the same type name and value text the 1.36 step writes for its boolean property.
            var newProperty = new XmlProperty(LantariaProperty.EnableMaximumValueAlert, typeof(bool).ToString(), bool.FalseString);
            // The same XmlProperty instance is passed to all ten modifications, which cover
            // XmlNameEasy and XmlNameType1 to XmlNameType5 of XmlCasMonitoringModuleEasy besides
            // the four other XmlName types.
            var changes = new List<XmlObjectModification>()
            {
               new XmlObjectNewPropertyModification(XmlAlertModule.XmlName, newProperty),
               new XmlObjectNewPropertyModification(XmlTurbineProtectionSetup.XmlName, newProperty),
               new XmlObjectNewPropertyModification(XmlSp1LVDTAlertsConfiguration.XmlName, newProperty),
               new XmlObjectNewPropertyModification(XmlTachoGenericAlertConfig.XmlName, newProperty),
               new XmlObjectNewPropertyModification(XmlCasMonitoringModuleEasy.XmlNameEasy, newProperty),
               new XmlObjectNewPropertyModification(XmlCasMonitoringModuleEasy.XmlNameType1, newProperty),
               new XmlObjectNewPropertyModification(XmlCasMonitoringModuleEasy.XmlNameType2, newProperty),
               new XmlObjectNewPropertyModification(XmlCasMonitoringModuleEasy.XmlNameType3, newProperty),
               new XmlObjectNewPropertyModification(XmlCasMonitoringModuleEasy.XmlNameType4, newProperty),
               new XmlObjectNewPropertyModification(XmlCasMonitoringModuleEasy.XmlNameType5, newProperty),
            };
            SerializationConversionHelper.ApplyObjectModifications(document, changes);
            return document;
        }
    }
}
