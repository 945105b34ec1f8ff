namespace ch.AlraBex.Lantaria.Configuration.Dms
{
   using System;
   using System.Collections.Generic;
   using System.Xml.Linq;

   using ch.AlraBex.Lantaria.Configuration;
   using ch.AlraBex.Lantaria.Persistance;
   using ch.AlraBex.Lantaria.Persistance.Engine.Xml;

   /// <summary>
   ///    Converts Dms List part of the device's main configuration file from Version 2.12 to Version 2.13
   /// </summary>
   internal class Convert2V12To2V13 : GenericXmlUpgrade
   {
      private const string DMS_XTRAN_TACHO_INPUT_CHANNEL_NODE_TYPE = "Lantaria.Dms.DmsXtranTachoInputChannel";

      /// <summary>
      ///    Constructor
      /// </summary>
      public Convert2V12To2V13() : base(Lantaria.Dms.DmsGlobalProvider.PackageId, new Version(2, 12), new Version(2, 13), DoUpdate)
      {
      }

      /// <summary>
      ///    Implements the actual upgrade logic for the file
      /// </summary>
      /// <param name="document">The configuration list file of the Dms provider</param>
      /// <returns>The converted configuration file for the Dms provider</returns>
      private static XDocument DoUpdate(XDocument document)
      {
         // The modification list is handed to the helper as one batch. The four new tacho
         // properties get their defaults as text ("1.00", "0", "100000", "50") typed as RealValue,
         // so stored configurations read them back as numbers.
         List<XmlObjectModification> toDoList = new List<XmlObjectModification>
         {
            // rename the property TCO Header1 into Tacho Name in the DMSXtranTachoInputChannel.
            new XmlObjectPropertyNameModification("ch.AlraBex.Lantaria.Dms.DmsXtranTachoInputChannel", "TCO Header1", "Tacho Name"),
                                                              
            // add the property Multiplier in the DMSXtranTachoInputChannel with the default value
            new XmlObjectNewPropertyModification("ch.AlraBex.Lantaria.Dms.DmsXtranTachoInputChannel", new XmlProperty("Multiplier",TypeNames.RealValue,"1.00"), null, false),

            // add the property AbsoluteRPMLimitLow in the DMSXtranTachoInputChannel with the default value
            new XmlObjectNewPropertyModification("ch.AlraBex.Lantaria.Dms.DmsXtranTachoInputChannel", new XmlProperty("AbsoluteRPMLimitLow",TypeNames.RealValue,"0"), null, false),

            // add the property AbsoluteRPMLimitHigh in the DMSXtranTachoInputChannel with the default value
            new XmlObjectNewPropertyModification("ch.AlraBex.Lantaria.Dms.DmsXtranTachoInputChannel", new XmlProperty("AbsoluteRPMLimitHigh",TypeNames.RealValue,"100000"), null, false),

            // add the property MinimalSystemAvailability in the DMSXtranTachoInputChannel with the default value
            new XmlObjectNewPropertyModification("ch.AlraBex.Lantaria.Dms.DmsXtranTachoInputChannel", new XmlProperty("MinimalSystemAvailability",TypeNames.RealValue,"50"), null, false)
         };

         // The modifications are applied to the passed document itself, which is why the same
         // instance is returned rather than a copy.
         SerializationConversionHelper.ApplyObjectModifications(document, toDoList);

         return document;
      }
   }
}
