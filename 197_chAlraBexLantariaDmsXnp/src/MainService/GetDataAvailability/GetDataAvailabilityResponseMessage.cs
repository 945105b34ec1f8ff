/*
 * Decodes a reply to command 0x4002 into a channel identifier and a list of XnpDateTime entries.
 * Parsing happens once in the internal constructor and only for status 0x0001. The two getters
 * allow reads only for status 0x0001 or 0x2001, so a 0x2001 reply gives an empty list and channel
 * 0.
 */
using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetDataAvailability
{
   public class GetDataAvailabilityResponseMessage : DmsMessage
   {
      /// <summary>
      /// This list is filled only by the constructor and handed out directly by DataAvailability.
      /// </summary>
      private readonly List<XnpDateTime> _dataAvailability = new List<XnpDateTime>();
      /// <summary>
      /// The channel identifier stays 0 unless the status is 0x0001.
      /// </summary>
      private readonly byte _channelId;

      ///<summary>
      /// Gets the Data Availability (only available with statusId = Success=0x0001 or DataAvailabilityNotFound=0x2001)
      ///</summary>
      public IEnumerable<XnpDateTime> DataAvailability
      {
         get
         {
            // For any status other than the two listed cases, the getter throws instead of
            // returning an empty list.
            switch (StatusId)
            {
               case 0x0001:
               case 0x2001:
                  return _dataAvailability;
            }

            throw new InvalidOperationException("DataAvailability is only available with this StatusId : Success or DataAvailabilityNotFound");
         }
      }

      ///<summary>
      /// Gets the Channel Id (only available with statusId = Success=0x0001 or DataAvailabilityNotFound=0x2001)
      ///</summary>
      public byte ChannelId
      {
         get
         {
            if (StatusId == 0x0001 || StatusId == 0x2001)
            {
               return (_channelId);
            }

            throw new InvalidOperationException("ChannelId is only available with this StatusId : Success or DataAvailabilityNotFound");
         }
      }

      ///<summary>
      /// Creates a GetDataAvailabilityResponseMessage.
      ///</summary>
      ///<param name="hasMoreFragment"></param>
      ///<param name="statusId"></param>
      ///<param name="sectionCollection"></param>
      internal GetDataAvailabilityResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
      {
         HasMoreFragment = hasMoreFragment;
         StatusId = statusId;
         Sections = sectionCollection;
         CommandResponseId = 0x4002;

         // The channel identifier is the first byte of the 8-bit-word section. The 32-bit-word
         // section starts with a uint count followed by that many pairs of uints, read in the
         // machine's byte order.
         if (StatusId == 0x0001)
         {
            _channelId = Sections[XnpWordSize.Word8].Data[0];
            uint numberOfDataAvailability = BitConverter.ToUInt32(Sections[XnpWordSize.Word32].Data, 0);

            // Entry i starts at byte 4 + 8i. With a count of 2, the pairs sit at bytes 4–11 and
            // 12–19, so 20 bytes are needed; if the data is shorter than the count implies,
            // BitConverter throws.
            int offset = sizeof(uint);
            for (uint i = 0; i < numberOfDataAvailability; i++)
            {
               _dataAvailability.Add(new XnpDateTime(BitConverter.ToUInt32(Sections[XnpWordSize.Word32].Data, offset), BitConverter.ToUInt32(Sections[XnpWordSize.Word32].Data, offset + sizeof(uint))));
               // Each step moves past one pair of uints, which is 8 bytes.
               offset += sizeof(uint) + sizeof(uint);
            }
         }
      }

      ///<summary>
      /// Creates a GetDataAvailabilityResponseMessage.
      ///</summary>
      ///<param name="hasMoreFragment"></param>
      ///<param name="statusId"></param>
      ///<param name="sectionCollection"></param>
      public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
      {
         // This public factory exposes the internal constructor and returns the reply typed as the
         // base message.
         return new GetDataAvailabilityResponseMessage(hasMoreFragment, statusId, sectionCollection);
      }
   }
}
