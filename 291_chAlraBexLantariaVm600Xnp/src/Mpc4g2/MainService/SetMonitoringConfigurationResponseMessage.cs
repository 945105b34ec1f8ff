/*
 * Decodes one reply message to the monitoring-configuration command (0x3101), and for status
 * 0x1002 takes the device's explanation of the rejected configuration from the 8-bit section.
 */
using System;
using ch.AlraBex.Lantaria.Xnp;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
   class SetMonitoringConfigurationResponseMessage : XnpMessage
   {
      private string _invalidConfigurationMessage;

      /// <summary>
      /// Tied to the status: reading it throws InvalidOperationException unless StatusId is 0x1002,
      /// so SetMonitoringConfiguration reads it only inside that case.
      /// </summary>
      public string InvalidConfigurationMessage        // only valid in this context
      {
         get
         {
            if (StatusId == 0x1002)
            {
               return _invalidConfigurationMessage;
            }
            else
            {
               throw new InvalidOperationException("A invalid configuration message is received, but status ID is not set to invalid configuration message (0x1002)!");
            }
         }
         private set => _invalidConfigurationMessage = value;
      }

       public SetMonitoringConfigurationResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
      {
         HasMoreFragment = hasMoreFragment;
         StatusId = statusId;
         Sections = sectionCollection;
         // Set before the parse so a 0x1002 reply without an 8-bit section yields an empty message
         // instead of null.
         _invalidConfigurationMessage = string.Empty;

         CommandResponseId = 0x3101;

         // Both conditions are needed: any other status leaves the text empty even when a section
         // is present.
         if (StatusId == 0x1002 && Sections.Contains(XnpWordSize.Word8))
         {
            InvalidConfigurationMessage = GetStringFromBytes(Sections[XnpWordSize.Word8].Data, true);
         }
      }

      public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
      {
         SetMonitoringConfigurationResponseMessage message = new SetMonitoringConfigurationResponseMessage(hasMoreFragment, statusId, sectionCollection);
         
         return message;
      }
   }
}
