/*
 * Upgrades a serialized configuration from 3.22 to 3.23 by rewriting sensor chain sensors whose
 * system sensor characteristic holds a sensor signal sensitivity object. DoUpdate converts the
 * XDocument to an XmlDocument and walks each top-level SensorChainSensor object. For a matching
 * sensor it removes the SystemSensorCharacteristic child, appends a fixed
 * GalvanicSeparatorConfiguration object parsed from one of the constant XML fragments, and
 * overwrites the Metrology attribute of the PickupConfiguration with the paired sensitivity
 * string. The edited document is then converted back to an XDocument.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Extension;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common;

namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion;

/// <summary>
/// The parameterless primary constructor passes the package, the source and target versions and
/// DoUpdate, as a static method group, to GenericXmlUpgrade.
/// </summary>
internal class Convert03V22To03V23()
   : GenericXmlUpgrade(PackageIdentifier.Standard, new Version(3, 22), new Version(3, 23), DoUpdate)
{
   /// <summary>
   /// XML fragment appended to a matching SensorChainSensor: a linear signal converter with input 0
   /// to 20.5 mA around a 12 mA offset, output -20 to 0 V around a -7 V offset, and a sensitivity
   /// of 1 mA to -1 V.
   /// </summary>
   private const string GSI127_OPTION02_INVERTED_GALVANIC_SEPARATOR_CONFIGURATION_INNER_XML =
      """

                   <Object Name="GalvanicSeparatorConfiguration" NodeType="Lantaria.Common.Configuration.Sensors.ComponentConfiguration.GalvanicSeparatorConfiguration">
                     <Property Name="GalvanicSeparator" Value="583d6a15-e95e-45d2-82de-bbf523b310a1" Type="ch.AlraBex.Lantaria.Common.Configuration.Sensors.GalvanicSeparator" />
                     <Property Name="GalvanicSeparatorOption" Value="cea9cd85-9b5b-4da5-83d2-622098ed5c65" Type="ch.AlraBex.Lantaria.Common.Sensors.GalvanicSeparatorOption" />
                     <Object Name="GalvanicSeparatorParameters" NodeType="Lantaria.Common.Sensors.LinearSignalConverterInputParameters">
                       <Property Name="InputEqualsOutput" Value="false" Type="System.Boolean" />
                       <Property Name="InputOffsetValue" Value="12;Milliampere" Type="ch.AlraBex.Lantaria.PhysicalValue" />
                       <Property Name="InputRange" Value="0;20.5;Milliampere" Type="ch.AlraBex.Lantaria.PhysicalValueRange" />
                       <Property Name="OutputOffsetValue" Value="-7;Volt" Type="ch.AlraBex.Lantaria.PhysicalValue" />
                       <Property Name="OutputRange" Value="-20;0;Volt" Type="ch.AlraBex.Lantaria.PhysicalValueRange" />
                       <Property Name="Sensitivity" Value="1;Milliampere;-1;Volt" Type="ch.AlraBex.Lantaria.Sensitivity" />
                     </Object>
                   </Object>
         
         """;
   
   /// <summary>
   /// Metrology value written together with the option 02 fragment, as amount;unit;amount;unit with
   /// a negative millivolt side.
   /// </summary>
   private const string GSI127_OPTION02_INVERTED_SYSTEM_SENSOR_SENSITIVITY = @"1;MillimeterPerSecond;-49.9999962;Millivolt";
   
   /// <summary>
   /// Fragment for the second branch: a different GalvanicSeparatorOption GUID and a one-to-one
   /// voltage mapping, with input and output both -20 to 0 V, zero offsets and a sensitivity of 1 V
   /// to 1 V.
   /// </summary>
   private const string GSI127_OPTION05_INVERTED_GALVANIC_SEPARATOR_CONFIGURATION_INNER_XML =
      """

                   <Object Name="GalvanicSeparatorConfiguration" NodeType="Lantaria.Common.Configuration.Sensors.ComponentConfiguration.GalvanicSeparatorConfiguration">
                     <Property Name="GalvanicSeparator" Value="583d6a15-e95e-45d2-82de-bbf523b310a1" Type="ch.AlraBex.Lantaria.Common.Configuration.Sensors.GalvanicSeparator" />
                     <Property Name="GalvanicSeparatorOption" Value="6eab97c7-f2a6-49a2-8b22-3c8e52ec874b" Type="ch.AlraBex.Lantaria.Common.Sensors.GalvanicSeparatorOption" />
                     <Object Name="GalvanicSeparatorParameters" NodeType="Lantaria.Common.Sensors.LinearSignalConverterInputParameters">
                       <Property Name="InputEqualsOutput" Value="false" Type="System.Boolean" />
                       <Property Name="InputOffsetValue" Value="0;Volt" Type="ch.AlraBex.Lantaria.PhysicalValue" />
                       <Property Name="InputRange" Value="-20;0;Volt" Type="ch.AlraBex.Lantaria.PhysicalValueRange" />
                       <Property Name="OutputOffsetValue" Value="0;Volt" Type="ch.AlraBex.Lantaria.PhysicalValue" />
                       <Property Name="OutputRange" Value="-20;0;Volt" Type="ch.AlraBex.Lantaria.PhysicalValueRange" />
                       <Property Name="Sensitivity" Value="1;Volt;1;Volt" Type="ch.AlraBex.Lantaria.Sensitivity" />
                     </Object>
                   </Object>
         
         """;
   
   /// <summary>
   /// Metrology value paired with the option 05 fragment, in the same amount;unit;amount;unit form,
   /// micrometer to negative millivolt.
   /// </summary>
   private const string GSI127_OPTION05_INVERTED_SYSTEM_SENSOR_SENSITIVITY = @"1;Micrometer;-8;Millivolt";
   
   /// <summary>
   /// Callers must use the returned document, because it is rebuilt from the edited XmlDocument.
   /// </summary>
   private static XDocument DoUpdate(XDocument document)
   {
      // Change needs to be done in XmlDocument as LINQ does not provide the certain
      // functionality for this change
      var xDocument = document.ToXmlDocument();
      // The absolute XPath matches only SensorChainSensor objects that are direct children of the
      // MeasurementDataStore.Contents root, so deeper or differently rooted sensors are left
      // untouched.
      var sensorChainSensors = xDocument.SelectNodes("/MeasurementDataStore.Contents/Object[@NodeType='Lantaria.Common.Configuration.Sensors.SensorChainConfiguration.SensorChainSensor']");
      if (sensorChainSensors is not null)
      {
         foreach (XmlNode sensorChainSensor in sensorChainSensors)
         {
            // Relative XPath finds only direct children of the sensor: by Name for the system
            // sensor and its characteristic, and by NodeType for the pickup configuration.
            var systemSensor = sensorChainSensor.SelectSingleNode("Object[@Name='SystemSensor']");
            var systemSensorCharacteristic = sensorChainSensor.SelectSingleNode("Object[@Name='SystemSensorCharacteristic']");
            var pickupConfiguration = sensorChainSensor.SelectSingleNode("Object[@NodeType='Lantaria.Common.Configuration.Sensors.ComponentConfiguration.PickupConfiguration']");

            // Every selected sensor must have all three children, matching or not; a missing one
            // aborts the whole upgrade instead of skipping that sensor.
            if (systemSensor is null)
            {
               throw new InvalidOperationException("The node [SystemSensor] can not be found");
            }

            if (systemSensorCharacteristic is null)
            {
               throw new InvalidOperationException("The node [SystemSensorCharacteristic] can not be found");
            }

            // The null-conditional catches both a missing pickup node and a node with no attribute
            // collection, which the later Metrology write depends on.
            if (pickupConfiguration?.Attributes is null)
            {
               throw new InvalidOperationException("The node [PickupConfiguration] can not be found");
            }

            /*
             * >>>>
             *  1) Pickup GSI127 with GalvanicSeparatorOption: LinearSignalConverter to -20..0V
             *  2) SystemSensor GSI127 04-68-01-04-046
             *  3) Magnet VG 12-4-2.84-GSI-12.50-2.50
             *      => display values: Position (Direct); Velocity (Integrated)
             * <<<<
             */
            if (systemSensorCharacteristic.SelectSingleNode("Object[@NodeType='Lantaria.Common.Configuration.Sensors.SensorSignalSensitivity']") is not null)
            {
               // The old characteristic is removed before the append, so the new
               // GalvanicSeparatorConfiguration takes its place as the sensor's last child.
               sensorChainSensor.RemoveChild(systemSensorCharacteristic);

               // The fragment is created from xDocument, so the parsed nodes belong to that
               // document and can be appended without importing.
               var pickupGsiInnerXmlFragment = xDocument.CreateDocumentFragment();
               pickupGsiInnerXmlFragment.InnerXml = GSI127_OPTION02_INVERTED_GALVANIC_SEPARATOR_CONFIGURATION_INNER_XML;
               sensorChainSensor.AppendChild(pickupGsiInnerXmlFragment);           

               pickupConfiguration.Attributes["Metrology"].Value = GSI127_OPTION02_INVERTED_SYSTEM_SENSOR_SENSITIVITY;
            }


            /*
             * >>>>
             *  1) Pickup GSI127 with GalvanicSeparatorOption: Voltage
             *  2) SystemSensor GSI127 04-68-01-07-018
             *  3) Magnet VG 12-4-2.84-GSI-12.50-2.50
             *      => display values: Position (Direct); Velocity (Integrated)
             * <<<<
             */
            else if (systemSensorCharacteristic.SelectSingleNode("Object[@NodeType='Lantaria.Common.Configuration.Sensors.SensorSignalSensitivity']/Property[@Name='Sensitivity'][@Value='1;Millivolt']") is not null &&
                     systemSensor.SelectSingleNode("") is not null)
            {
               sensorChainSensor.RemoveChild(systemSensorCharacteristic);

               var pickupGsiInnerXmlFragment = xDocument.CreateDocumentFragment();
               pickupGsiInnerXmlFragment.InnerXml = GSI127_OPTION05_INVERTED_GALVANIC_SEPARATOR_CONFIGURATION_INNER_XML;
               sensorChainSensor.AppendChild(pickupGsiInnerXmlFragment);  
               
               pickupConfiguration.Attributes["Metrology"].Value = GSI127_OPTION05_INVERTED_SYSTEM_SENSOR_SENSITIVITY;
            }
         }
      }
      
      // Converting back hands the upgrade pipeline an XDocument again.
      return xDocument.ToXDocument();
   }
}
