/*
 * During the 3.23 to 3.24 upgrade, swaps the node identifiers of the MachineComponentA and
 * MachineComponentB objects that each left-oriented taper layout references.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria;

namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion;

internal class Convert03V23To03V24() : GenericXmlUpgrade(PackageIdentifier.Standard, new Version(3, 23), new Version(3, 24), DoUpdate)
{
   private static XDocument DoUpdate(XDocument document)
   {
      // Taper layouts are MachineComponent or PickupMachineComponent objects whose Descriptor is
      // LeftOrientedTaperLayout, with Union dropping duplicates. The grandparent of each object
      // node is taken as the element that holds the PointLocation-A and PointLocation-B children.
      var taperLayouts = SerializationConversionHelper.GetObjects(document, @"MachineComponent", new[] { @"Descriptor" }, null, null, null)
         .Union(SerializationConversionHelper.GetObjects(document, "PickupMachineComponent", new[] { @"Descriptor" }, null, null, null))
         .Where(taperLayout => taperLayout.PropertyValuesByName.TryGetValue(@"Descriptor", out var descriptor) && descriptor != null && descriptor.PropertyValue == @"LeftOrientedTaperLayout")
         .Select(p => p.ObjectNode?.Parent?.Parent)
         .ToArray();

      foreach (var taperLayout in taperLayouts)
      {
         var machineComponentA = taperLayout.Elements().FirstOrDefault(e => e.Attribute(@"Name")?.Value == @"PointLocation-A");
         var machineComponentB = taperLayout.Elements().FirstOrDefault(e => e.Attribute(@"Name")?.Value == @"PointLocation-B");
         var nodeIdentifierX = machineComponentA!.Attribute(@"NodeIdentifier").Value;
         var nodeIdentifierY = machineComponentB!.Attribute(@"NodeIdentifier").Value;
         // Single throws unless exactly one object with that name has the identifier. Both lookups
         // run before either write, so with A = x and B = y the first object becomes y and the
         // second becomes x.
         var machineComponentX = SerializationConversionHelper.GetObjectsByName(document, @"MachineComponentA").Single(d => d.NodeIdentifier == nodeIdentifierX);
         var machineComponentZ = SerializationConversionHelper.GetObjectsByName(document, @"MachineComponentB").Single(d => d.NodeIdentifier == nodeIdentifierY);
         machineComponentX.ObjectNode.SetAttributeValue(@"NodeIdentifier", nodeIdentifierY);
         machineComponentZ.ObjectNode.SetAttributeValue(@"NodeIdentifier", nodeIdentifierX);
      }

      return document;
   }
}
