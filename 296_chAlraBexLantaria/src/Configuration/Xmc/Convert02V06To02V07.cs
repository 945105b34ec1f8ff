using System;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
   internal class Convert02V06To02V07 : GenericXmlUpgrade
   {
      public Convert02V06To02V07()
         : base(XmcGlobalProvider.PackageId, new Version(2, 6), new Version(2, 7), DoUpdate)
      {
      }

      private static XDocument DoUpdate(XDocument document)
      {
         return document;
      }
   }
}
