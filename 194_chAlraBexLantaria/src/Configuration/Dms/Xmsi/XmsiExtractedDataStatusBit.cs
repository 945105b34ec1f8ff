/*
 * Byte-backed names for two status bits, each marked EnumMember for data-contract serialization.
 */
using System;
using System.Runtime.Serialization;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
   public enum XmsiExtractedDataStatusBit : Byte
   {
      [EnumMember]
      Overflow = 0,

      [EnumMember]
      DataHealthy = 1
   }
}
