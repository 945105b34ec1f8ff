/*
 * Upgrades the package configuration from 2.11 to 2.12 through a DoUpdate that makes one
 * AddGenericStateEntities call for a single key with three name and GUID pairs. It returns the
 * same document it received.
 */
using System;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion.UpdaterHelper;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Dms;




namespace ch.AlraBex.Lantaria.Configuration.Dms
{
  internal class Convert2V11To2V12 : GenericXmlUpgrade
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="Convert2V11To2V12" /> class.
    /// </summary>
    public Convert2V11To2V12()
      : base(DmsGlobalProvider.PackageId, new Version(2, 11), new Version(2, 12), DoUpdate)
    {
    }

    private static XDocument DoUpdate(XDocument document)
    {
      // If any looked-up string is not a GUID, Guid.Parse throws FormatException before the helper
      // is called.
      StatesConfigurationNodesHelper.AddGenericStateEntities(document, global::StringTable.Get(17849), new[]
      {
          new ValueTuple<string, Guid>(global::StringTable.Get(17749), Guid.Parse(global::StringTable.Get(17704))),
          new ValueTuple<string, Guid>(global::StringTable.Get(17685), Guid.Parse(global::StringTable.Get(17126))),
          new ValueTuple<string, Guid>(global::StringTable.Get(17091), Guid.Parse(global::StringTable.Get(17112)))
        });

      return document;
    }
  }
}
