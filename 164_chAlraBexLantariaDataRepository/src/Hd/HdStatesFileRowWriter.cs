using System;
using System.IO;


namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	/// <summary>
	/// Writes the rows of the states file
	/// </summary>
	public static class HdStatesFileRowWriter
	{
      /// <summary>
      /// Size of a row in the states file in bytes
      /// </summary>
      public static int RowSize => HdStatesFile.RowSize;


      /// <summary>
      /// Writes one 48-byte row in this order: begin, end, node id, state value. This is the order
      /// in which the reader consumes them.
      /// </summary>
      public static void Serialize( BinaryWriter binaryWriter, DateTime timeStampBegin, DateTime timeStampEnd, Guid configurationNodeId, Guid stateValue )
		{
         // Local and Unspecified kinds are both rejected, so rows written here hold UTC times
         // only.
         if( timeStampBegin.Kind != DateTimeKind.Utc )
         {
            throw new ArgumentException( "Value shall be expressed in UTC", nameof(timeStampBegin) );
         }

         if( timeStampEnd.Kind != DateTimeKind.Utc )
         {
            throw new ArgumentException( "Value shall be expressed in UTC", nameof( timeStampEnd ) );
         }

         HdHelper.SerializeDateTime(binaryWriter, timeStampBegin);
         HdHelper.SerializeDateTime(binaryWriter, timeStampEnd);
         HdHelper.SerializeGuid(binaryWriter, configurationNodeId);
         HdHelper.SerializeGuid(binaryWriter, stateValue);
		}
   }
}
