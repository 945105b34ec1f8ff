/*
 * Upgrades from 3.25 to 3.26 by rewriting point location descriptors from drive end and non-drive
 * end to left end and right end. For each MachineComponent object, the component's descriptor
 * decides whether the non-drive end sits on the left. The point locations in its PointLocations
 * collections are then inspected, and one property value modification is queued per matching point
 * location, keyed by that point location's node identifier. All queued modifications are applied
 * together at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria;

namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion;

internal class Convert03V25To03V26() : GenericXmlUpgrade(PackageIdentifier.Standard, new Version(3, 25), new Version(3, 26), DoUpdate)
{
   private const string POINT_LOCATIONS = @"PointLocations";
   private const string MACHINE_COMPONENT_DESCRIPTOR = "Descriptor";
   private const string POINT_LOCATION_DESCRIPTOR = "Descriptor";
   /// <summary>
   /// These identifiers are written in upper case because the point location descriptor is
   /// upper-cased before the switch, which makes the match ignore case.
   /// </summary>
   private const string DRIVE_END_ID = @"E96FD6F5-376F-4EE8-A8F5-F59F714D37AC";
   private const string NON_DRIVE_END_ID = @"DB911D0F-AC77-4434-BCF5-63FD77FD4F22";
   private const string LEFT_END = @"772E915D-66D1-4220-AB61-D96A97939F6A";
   private const string RIGHT_END = @"6C36C5FE-3879-4C3A-9C57-653997D6DD83";
   /// <summary>
   /// Component descriptors for which IsNonDriveEndAtLeft returns true; that comparison ignores
   /// case.
   /// </summary>
   private const string ELECTRIC_MOTOR_COMPACT_ID = "0BB4F7B5-F61D-4773-89ED-14DD18FD700A";
   private const string ELECTRIC_MOTOR_LARGE_ID = "4C3CFCCD-0A17-49C3-86CD-B5E3211AAABF";

   private static XDocument DoUpdate(XDocument document)
   {
      var componentsXmlObjects = SerializationConversionHelper.GetObjects(document, @"MachineComponent", null, new[] { MACHINE_COMPONENT_DESCRIPTOR }, null, new[] { POINT_LOCATIONS });

      var xmlObjectModifications = new List<XmlObjectModification>();
      
      foreach (var machineComponentsXmlObject in componentsXmlObjects)
      {
         // A component without a Descriptor is treated as having its non-drive end on the right.
         var isNonDriveEndAtLeft = machineComponentsXmlObject.PropertyValuesByName.TryGetValue(MACHINE_COMPONENT_DESCRIPTOR, out var machineComponentDescriptor) && IsNonDriveEndAtLeft(machineComponentDescriptor.PropertyValue);

         var pointLocationObjects = machineComponentsXmlObject.XmlItems
            .OfType<XmlFoundCollection>()
            .Where(c => c.Name == @"PointLocations");
          
         foreach (var childFoundCollection in pointLocationObjects)
         {
            foreach (var pointLocationXmlObject in childFoundCollection.CollectionObjects)
            {
               // The component lookup does not include the point location's own Descriptor, so its
               // content is loaded separately from its object node.
               var pointLocationXmlObject2 = SerializationConversionHelper.LoadObjectContent(pointLocationXmlObject.ObjectNode, new[] { POINT_LOCATION_DESCRIPTOR });

               if (pointLocationXmlObject2.PropertyValuesByName.TryGetValue(POINT_LOCATION_DESCRIPTOR, out var pointLocationDescriptor))
               {
                  switch (pointLocationDescriptor.PropertyValue.ToUpper())
                  {
                     case DRIVE_END_ID:
                     {
                        // Example: on a compact or large electric motor, a drive end becomes
                        // RIGHT_END; on any other component it becomes LEFT_END. Descriptors that
                        // match neither case stay unchanged.
                        var modify = isNonDriveEndAtLeft ? RIGHT_END : LEFT_END;
                        xmlObjectModifications.Add(new XmlObjectPropertyValueModification(@"PointLocation", POINT_LOCATION_DESCRIPTOR, null, modify, null, pointLocationXmlObject.NodeIdentifier));
                        break;
                     }
                     case NON_DRIVE_END_ID:
                     {
                        var modify = isNonDriveEndAtLeft ? LEFT_END : RIGHT_END;
                        xmlObjectModifications.Add(new XmlObjectPropertyValueModification(@"PointLocation", POINT_LOCATION_DESCRIPTOR, null, modify, null, pointLocationXmlObject.NodeIdentifier));
                        break; 
                     }
                  }
               }
            }
         }
      }
         
      // Modifications are collected during the walk and applied in a single call afterwards.
      SerializationConversionHelper.ApplyObjectModifications(document, xmlObjectModifications);
      return document;
   }

   private static bool IsNonDriveEndAtLeft(string componentDescriptorId)
   {
      return string.Equals(componentDescriptorId, ELECTRIC_MOTOR_COMPACT_ID, StringComparison.InvariantCultureIgnoreCase)
             || string.Equals(componentDescriptorId, ELECTRIC_MOTOR_LARGE_ID, StringComparison.InvariantCultureIgnoreCase);
   }
}
