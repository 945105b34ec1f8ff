/*
 * Upgrades from 3.20 to 3.21 by adding three boolean measurement entities to the
 * MeasurementEntities collection of the object BooleanEntityMeasurements_1: sink current,
 * collection controlling readings and collection controlling alarms. Each is built as a
 * BooleanEntity XmlObject with a freshly generated node identifier and named after its display
 * text id. The three additions are applied in one pass by the shared conversion helper.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria;

namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion;

internal class Convert3V20To3V21()
   : GenericXmlUpgrade(PackageIdentifier.Standard, new Version(3, 20), new Version(3, 21), DoUpdate)
{
   private static XDocument DoUpdate(XDocument document)
   {
      var sinkCurrentEntityXmlObject = BuildBooleanEntityXmlObject(@"ch.AlraBex.Lantaria.Hardware.Boolean.SinkCurrent", @"TextId_SensorDetection_Sink");
      var collectionControllingReadingsEntityXmlObject = BuildBooleanEntityXmlObject(@"ch.AlraBex.Lantaria.Hardware.Boolean.CollectionControllingReadings", @"TextId_Channel_CollectReadingsFromIS");
      var collectionControllingAlarmsEntityXmlObject = BuildBooleanEntityXmlObject(@"ch.AlraBex.Lantaria.Hardware.Boolean.CollectionControllingAlarms", @"TextId_Channel_CollectAlarmsFromIS");

      // The list order (readings, then sink current, then alarms) differs from the build order
      // above and is the order handed to the helper.
      var modifications = new List<XmlObjectModification>
      {
         new XmlObjectCollectionNewObjectModification("BooleanEntityMeasurements_1", @"MeasurementEntities", collectionControllingReadingsEntityXmlObject),
         new XmlObjectCollectionNewObjectModification("BooleanEntityMeasurements_1", @"MeasurementEntities", sinkCurrentEntityXmlObject),
         new XmlObjectCollectionNewObjectModification("BooleanEntityMeasurements_1", @"MeasurementEntities", collectionControllingAlarmsEntityXmlObject)
      };

      SerializationConversionHelper.ApplyObjectModifications(document, modifications);

      return document;
   }

   /// <summary>
   /// The display text id is used both as the object name and as the DisplayName property value.
   /// </summary>
   private static XmlObject BuildBooleanEntityXmlObject(string commonBooleanEntityType, string propertyDisplayName)
   {
      return new XmlObject(
         generateNewNodeIdentifier: true,
         nodeType: @"BooleanEntity",
         xmlItems: BuildXmlProperty(commonBooleanEntityType, propertyDisplayName),
         name: propertyDisplayName
      );
   }
   
   
   /// <summary>
   /// Every entity gets an empty Description and Boolean as both engineering unit and data type;
   /// only the BooleanEntityType value and the display name differ.
   /// </summary>
   private static IXmlItem[] BuildXmlProperty(string commonBooleanEntityType, string propertyDisplayName)
   {
      return new IXmlItem[]
      {
         new XmlProperty(@"DisplayName", @"System.String", propertyDisplayName),
         new XmlProperty(@"Description", @"System.String", ""),
         new XmlProperty(@"EngineeringUnit", @"ch.AlraBex.Lantaria.DataType", @"Boolean"),
         new XmlProperty(@"DataType", @"ch.AlraBex.Lantaria.DataType", @"Boolean"),
         new XmlProperty(@"BooleanEntityType", @"ch.AlraBex.Lantaria.Hardware.BooleanEntityType", commonBooleanEntityType)
      };
   }
}
