/*
 * Upgrades from 3.21 to 3.22 by copying system sensor chain configurations from an embedded XML
 * resource into the document. Each SensorChain object whose identifier matches an object in the
 * resource store gets a copy of that object added under the document root. The copy receives a new
 * GUID and NodeClosedByUser set to 1, and the SensorChain is re-pointed to the new identifier. A
 * dictionary maps old identifiers to new ones, so SensorChain objects that share an identifier end
 * up pointing to a single copy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using System.Xml.XPath;
using ch.AlraBex.Lantaria.Extension;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;

namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion;

internal class Convert3V21To3V22() : GenericXmlUpgrade(PackageIdentifier.Standard, new Version(3, 21), new Version(3, 22), DoUpdate)
{
   private static XDocument DoUpdate(XDocument document)
   {
      var systemSensorChainDocument = GetSystemSensorChainsDocument();

      // The root is MeasurementDataStore.Contents, or Machine if that is absent; with neither, the
      // document is returned unchanged even though the resource has already been loaded.
      var rootNodeElement = document.XPathSelectElement(@"MeasurementDataStore.Contents");
      rootNodeElement ??= document.XPathSelectElement(@"Machine");

      if (rootNodeElement is null)
      {
         return document;
      }

      var sensorChainObjects = SerializationConversionHelper.GetObjectsByName(document, @"SensorChain");

      var sensorChainIdGather = new Dictionary<Guid, Guid>();

      // for Each matching Object
      foreach (var sensorChainObject in sensorChainObjects)
      {
         // Identifiers that do not parse as GUIDs are left as they are.
         if (!Guid.TryParse(sensorChainObject.NodeIdentifier, out var oldSensorChainIdentifier))
         {
            continue;
         }

         // Get a new Guid for the Object
         if (sensorChainIdGather.TryGetValue(oldSensorChainIdentifier, out var newSensorChainIdentifier))
         {
            // Update the Id to a known new identifier
            sensorChainObject.ObjectNode.SetAttributeValue("NodeIdentifier", newSensorChainIdentifier);
            continue;
         }

         // The GUID is interpolated in its default lowercase hyphenated form, so the resource's
         // NodeIdentifier must be written the same way to match. A SensorChain with no match keeps
         // its old identifier.
         var sensorChainConfigurationElement = systemSensorChainDocument.XPathSelectElement($@"DataStore.Contents/Object[@NodeIdentifier='{oldSensorChainIdentifier}']");

         // Handle the case when no SensorChainConfiguration could be found
         if (sensorChainConfigurationElement is null)
         {
            continue;
         }

         // Duplicate needed XElements to DocumentToConvert
         var dataStoreSensorChainsXElement = new XElement(sensorChainConfigurationElement);
         // The XElement copy constructor makes a deep copy, so the edits below leave the resource
         // document unchanged.
         var idAttribute = dataStoreSensorChainsXElement.Attribute("NodeIdentifier");
         if (idAttribute is null)
         {
            throw new InvalidOperationException( "The Attribute 'NodeIdentifier' can not be found");
         }

         newSensorChainIdentifier = Guid.NewGuid();

         idAttribute.Value = newSensorChainIdentifier.ToString();

         rootNodeElement.Add(dataStoreSensorChainsXElement);

         var nodeClosedByUserAttribute = dataStoreSensorChainsXElement.Attribute("NodeClosedByUser");
         if (nodeClosedByUserAttribute is null)
         {
            throw new InvalidOperationException( "The Attribute 'NodeClosedByUser' can not be found");
         }

         nodeClosedByUserAttribute.Value = "1";

         // Update id of SensorChain to new non duplicated id
         sensorChainObject.ObjectNode.SetAttributeValue("NodeIdentifier", newSensorChainIdentifier);

         // Example: two SensorChain objects share identifier G. The first adds one copy with new
         // id N and records G to N; the second only has its identifier set to N.
         sensorChainIdGather.Add(oldSensorChainIdentifier, newSensorChainIdentifier);
      }
      
      return document;
   }
   
   /// <summary>
   /// Reads the embedded SystemSensorChainsStore.xml from this assembly and throws if it is absent;
   /// the resource is loaded anew on every DoUpdate call.
   /// </summary>
   private static XDocument GetSystemSensorChainsDocument()
   {
      using var resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion.SystemSensorChainsStore.xml");
      if (resourceStream is null)
      {
         throw new InvalidOperationException("Resource Stream is not found");
      }

      using var streamReader = new StreamReader(resourceStream);
      return XDocument.Parse(streamReader.ReadToEnd());
   }
}
