using System;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
   internal class Convert02V07To02V08 : GenericXmlUpgrade
   {
      public Convert02V07To02V08()
         : base(XmcGlobalProvider.PackageId, new Version(2, 7), new Version(2, 8), DoUpdate)
      {
      }

      private static XDocument DoUpdate(XDocument document)
      {
         return document;
      }
   }
}
