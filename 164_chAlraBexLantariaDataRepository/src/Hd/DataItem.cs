/*
 * Holds one record's timestamp, its remaining raw bytes and the index of the file it came from,
 * and orders records by timestamp alone.
 */
using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
  class DataItem : IComparable<DataItem>
  {
    public DateTime ItemTimeStamp { get; }
    public byte[] DataItemRawDataWithoutTimeStamps { get; }
    public int DataItemFileIndex { get; }

    public DataItem (DateTime itemTimeStamp, byte[] dataItemRawDataWithoutTimeStamps, int dataItemFileIndex)
    {
      ItemTimeStamp = itemTimeStamp;
      DataItemRawDataWithoutTimeStamps = dataItemRawDataWithoutTimeStamps;
      DataItemFileIndex = dataItemFileIndex;
    }

    /// <summary>
    /// Items with equal timestamps compare as zero whatever their bytes or file index, and a null
    /// argument throws.
    /// </summary>
    public int CompareTo (DataItem other)
    {
      return ItemTimeStamp.CompareTo (other.ItemTimeStamp);
    }
  }
}
