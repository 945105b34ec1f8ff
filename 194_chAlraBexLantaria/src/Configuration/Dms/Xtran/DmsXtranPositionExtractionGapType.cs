using System;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
   /// <summary>
   /// Chooses whether the gap is given as an electrical value or a physical value; the byte values
   /// are stored as is.
   /// </summary>
   public enum DmsXtranPositionExtractionGapType : Byte
   {
      /// <summary>
      /// GapElectricalValue
      /// </summary>
      ElectricalValue = 0,

      /// <summary>
      /// GapPhysicalValue
      /// </summary>
      PhysicalValue = 1
   }
}
