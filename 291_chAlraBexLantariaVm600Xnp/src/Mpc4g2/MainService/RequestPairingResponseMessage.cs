/*
 * Decodes the pairing reply (command 0x1001), keeping the name of the element the device is
 * already paired with when the reply carries an 8-bit section.
 */
using ch.AlraBex.Lantaria.Xnp;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;
using System;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
   class RequestPairingResponseMessage : XnpMessage
   {
      /// <summary>
      /// Readable only while StatusId is 0x1001; any other status makes the getter throw
      /// InvalidOperationException.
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

      public RequestPairingResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
      {
         HasMoreFragment = hasMoreFragment;
         StatusId = statusId;
         Sections = sectionCollection;

         CommandResponseId = 0x1001;

         // Parsed regardless of status; with no 8-bit section the name keeps its String.Empty
         // default, so a 0x1001 reply without one reports an empty partner.
         if (Sections.Contains(XnpWordSize.Word8))
         {
            CurrentPairedElement = GetStringFromBytes(Sections[XnpWordSize.Word8].Data, true);
         }
      }

      public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
      {
         RequestPairingResponseMessage message = new RequestPairingResponseMessage(hasMoreFragment, statusId, sectionCollection);

         return message;
      }
   }
}
