/*
 * Upgrades from 3.24 to 3.25 by removing the GeneralConfiguration and GeneralConfigurationKeep
 * object references from both Machine and MultiAxialMachine objects. The four
 * ObjectReferenceRemover modifications are applied in one pass by the shared conversion helper.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Helpers;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria;

namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion;

internal class Convert03V24To03V25()
   : GenericXmlUpgrade(PackageIdentifier.Standard, new Version(3, 24), new Version(3, 25), DoUpdate)
{
   private static XDocument DoUpdate(XDocument document)
   {
      var modifications = new List<XmlObjectModification>
      {
         new ObjectReferenceRemover(@"Machine", @"GeneralConfiguration"),
         new ObjectReferenceRemover(@"Machine", @"GeneralConfigurationKeep"),
         new ObjectReferenceRemover(@"MultiAxialMachine", @"GeneralConfigurationKeep"),
         new ObjectReferenceRemover(@"MultiAxialMachine", @"GeneralConfiguration")
      };

      // The helper edits the document in place, and the same instance is returned.
      SerializationConversionHelper.ApplyObjectModifications(document, modifications);


      return document;
   }
}
