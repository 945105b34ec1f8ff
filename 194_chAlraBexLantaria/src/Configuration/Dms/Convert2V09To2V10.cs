/*
 * Upgrades a package's XML configuration from 2.9 to 2.10 by handing a static DoUpdate to the base
 * upgrade class. DoUpdate removes the nodes of the provided objects found under matching objects,
 * then applies one property value modification. It changes the passed document in place and
 * returns that same instance.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;




namespace ch.AlraBex.Lantaria.Configuration.Dms
{
  /// <summary>
  /// Version 2.09 to 2.10.
  /// </summary>
  internal class Convert2V09To2V10 : GenericXmlUpgrade
  {
    public Convert2V09To2V10()
      : base(ch.AlraBex.Lantaria.Dms.DmsGlobalProvider.PackageId, new Version(2, 9), new Version(2, 10), DoUpdate)
    {
    }

    private static XDocument DoUpdate(XDocument document)
    {
      List<XmlObjectModification> modifications = new List<XmlObjectModification>
        {
          new XmlObjectPropertyValueModification (global::StringTable.Get(56538), global::StringTable.Get(56409), global::StringTable.Get(53930), global::StringTable.Get(54259))
        };

      IEnumerable<XmlFoundObject> foundSensors = SerializationConversionHelper.GetObjects(document, global::StringTable.Get(56538), null, null,
                                                                                          new List<string> {global::StringTable.Get(53396)});

      foreach (XmlFoundObject foundSensor in foundSensors)
      {
        // Only the XML nodes are removed; the ProvidedObjectByName dictionary being enumerated is
        // not changed, so its enumerator stays valid during the loop.
        foreach (XmlFoundProvidedObject providedObject in foundSensor.ProvidedObjectByName.Values)
        {
          providedObject.ObjectNode.Remove ();
        }
      }

      SerializationConversionHelper.ApplyObjectModifications(document, modifications);

      return document;
    }
  }
}
