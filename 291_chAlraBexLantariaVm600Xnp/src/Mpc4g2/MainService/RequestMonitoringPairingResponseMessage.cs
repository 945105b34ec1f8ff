/*
 * Decodes the monitoring-pairing reply (command 0x1003), taking the currently paired element's
 * name from the 8-bit section when one is present and exposing it only for status 0x1001.
 */
using System;
using ch.AlraBex.Lantaria.Xnp;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
   class RequestMonitoringPairingResponseMessage : XnpMessage
   {
      /// <summary>
      /// The getter throws InvalidOperationException for any status other than 0x1001, so callers
      /// must check StatusId before reading it.
      /// </summary>
      public string CurrentPairedElement
      {
         get
         {
            if (StatusId == 0x1001)
            {
               return _currentPairedElement;
            }
            else
            {
               throw new InvalidOperationException("A current paired element is received, but status ID is not set to error (0x1001)!");
            }
         }
         private set => _currentPairedElement = value;
      }
      private string _currentPairedElement = String.Empty;

      public RequestMonitoringPairingResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
      {
         HasMoreFragment = hasMoreFragment;
         StatusId = statusId;
         Sections = sectionCollection;
        
         CommandResponseId = 0x1003;
         
         // The name is read whenever an 8-bit section exists, whatever the status; without such a
         // section it keeps its String.Empty default.
         if (Sections.Contains(XnpWordSize.Word8))
         {
            CurrentPairedElement = GetStringFromBytes(Sections[(XnpWordSize.Word8)].Data, true);
         }
      }

      public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
      {
         RequestMonitoringPairingResponseMessage message = new RequestMonitoringPairingResponseMessage(hasMoreFragment, statusId, sectionCollection);

         return message;
      }
   }
}
