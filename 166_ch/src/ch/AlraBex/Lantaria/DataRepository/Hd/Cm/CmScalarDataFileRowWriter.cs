/*
 * Writes one scalar row as the static-row fields (timestamp included) followed by the amplitude
 * float.
 */
using System;
using System.IO;


namespace ch.AlraBex.Lantaria.DataRepository.Hd.Cm
{
  public static class CmScalarDataFileRowWriter
  {
    #region Methods

    public static int Serialize(BinaryWriter binaryWriter, DateTime timeStamp, bool hasSpeed, float speed, uint flags, float amplitude, byte severityLevel)
    {
	    CmStaticDataFileRowWriter.Serialize(binaryWriter, timeStamp, hasSpeed, speed, flags,severityLevel);

      binaryWriter.Write(amplitude);
 
      // Returns the declared row size rather than counting bytes, so both layouts must stay in
      // step.
      return CmScalarDataFileHelper.RowSize;
    }

    #endregion
  }
}
