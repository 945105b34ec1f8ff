/*
 * Turns a reply fragment to command 0x3001 into configuration text. The text is decoded only when
 * the status is 0x0001. GetConfiguration.Execute later joins the fragments' Configuration values.
 */
using System;

using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetConfiguration
{
   internal class GetConfigurationResponseMessage : DmsMessage
   {
      private readonly string m_configuration;
      public string Configuration { get { return m_configuration; } }

      public GetConfigurationResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
      {
         HasMoreFragment = hasMoreFragment;
         StatusId = statusId;
         Sections = sectionCollection;
         CommandResponseId = 0x3001;

         // For any other status, or a success without an 8-bit-word section, m_configuration stays
         // null.
         if (StatusId == 0x0001) // Success
         {
            if (Sections.Contains(XnpWordSize.Word8))
            {
               // Every NUL character is stripped afterwards, not only trailing ones, so "ab\0\0"
               // becomes "ab".
               m_configuration = GetStringFromBytes(Sections[XnpWordSize.Word8].Data, true);
               // Eliminate character null (0x00) in string message since the message size length a multiple of 4
               m_configuration = m_configuration.Replace((Convert.ToChar(0).ToString()), "");
            }
         }
      }

      public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
      {
         return new GetConfigurationResponseMessage(hasMoreFragment, statusId, sectionCollection);
      }
   }
}
