/*
 * Decodes hydro pole rows, which extend a static hydro row with an amplitude float, an angle float
 * and a pole number int. TryParseRow lets HydroStaticDataFile.TryParseRow read the shared leading
 * fields and return the offset where these three begin. The two single-field methods skip that
 * parse and jump straight to fixed offsets.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Data.Hydro;
using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro
{
    public static class HydroPoleDataFile
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(StringTable.Get(40076));
        public static readonly Version FileVersion = new Version(2, 0);
        public static readonly int RowSize = HydroStaticDataFile.RowSize + 4 + 4 + 4;

        public static bool TryParseRow(byte[] rowBytesWithoutTimestamp, out bool hasSpeed, out float speed, out DataFlags flags, out float amplitude, out float angle, out int poleNumber, out SeverityLevel severityLevel, out RotationDirection rotationDirection)
        {
            amplitude = float.NaN;
            angle = float.NaN;
            poleNumber = 0;
            int rowIndex;
            if (!HydroStaticDataFile.TryParseRow(rowBytesWithoutTimestamp, out hasSpeed, out speed, out flags, out severityLevel, out rotationDirection, out rowIndex))
            {
                HydroPoleDataFile._logger.Error(StringTable.Get(38670));
                return false;
            }
            // rowIndex comes from the static parser and points just past its fields. Amplitude,
            // angle and pole number follow at +0, +4 and +8.
            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, rowIndex, out amplitude))
            {
                HydroPoleDataFile._logger.Error(StringTable.Get(38465) + rowIndex + StringTable.Get(38514) + rowBytesWithoutTimestamp.Length + StringTable.Get(38521));
                return false;
            }
            int rowIndex1 = rowIndex + 4;
            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, rowIndex1, out angle))
            {
                HydroPoleDataFile._logger.Error(StringTable.Get(38523) + rowIndex1 + StringTable.Get(38514) + rowBytesWithoutTimestamp.Length + StringTable.Get(38521));
                return false;
            }
            int rowIndex2 = rowIndex1 + 4;
            if (HdHelper.TryParseInt(rowBytesWithoutTimestamp, rowIndex2, out poleNumber))
                return true;
            HydroPoleDataFile._logger.Error(StringTable.Get(38440) + rowIndex2 + StringTable.Get(38514) + rowBytesWithoutTimestamp.Length + StringTable.Get(38521));
            return false;
        }

        public static bool TryParseRowAmplitude(
          byte[] rowBytesWithoutTimestamp,
          out float amplitude)
        {
            // Reads the amplitude without parsing any earlier field, using
            // HydroStaticDataFile.RowSize - 8 as its offset. This agrees with TryParseRow only
            // when the static fields end exactly there, that is, when the static RowSize counts 8
            // bytes beyond the fields held in rowBytesWithoutTimestamp.
            return HdHelper.TryParseFloat(rowBytesWithoutTimestamp, HydroStaticDataFile.RowSize - 8, out amplitude);
        }

        public static bool TryParseRowAngle(
          byte[] rowBytesWithoutTimetamp,
          out float angle)
        {
            // The angle sits 4 bytes after the amplitude.
            return HdHelper.TryParseFloat(rowBytesWithoutTimetamp, HydroStaticDataFile.RowSize - 8 + 4, out angle);
        }
    }
}
