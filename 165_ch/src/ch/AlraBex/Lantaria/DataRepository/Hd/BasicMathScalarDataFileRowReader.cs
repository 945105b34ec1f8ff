/*
 * Parses one scalar row from the bytes after its timestamp. The shared flags and severity are read
 * first, then the float amplitude at the offset where they end. The file version 2.0 and the row
 * size of 17 (13 shared + 4 float) are also defined here for the file definition and the readers.
 */
using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
#pragma warning disable 1591

	internal static class BasicMathScalarDataFileRowReader
	{
		private static readonly Lantaria.Logger _logger = Lantaria.LoggerProvider.GetLogger(
			StringTable.Get(18625)
		);

		public static readonly Version FileVersion = new Version(2, 0);
		public static readonly Int32 RowSize = BasicMathStaticDataFileRowReader.RowSize + 4;

		public static Boolean TryParseRow(Byte[] rowBytesWithoutTimestamp, out Lantaria.Data.BasicMath.DataFlags flags, out float amplitude, out Lantaria.SeverityLevel severityLevel)
		{
			// Prepare default value
			amplitude = float.NaN;

			int arrayPosition;
			if (!BasicMathStaticDataFileRowReader.TryParseRow(rowBytesWithoutTimestamp, out flags, out severityLevel, out arrayPosition))
			{
				_logger.Error(StringTable.Get(18694));
				return false;
			}

			if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, arrayPosition, out amplitude))
			{
				_logger.Error($"{StringTable.Get(18609)}{arrayPosition}{StringTable.Get(18562)}{rowBytesWithoutTimestamp.Length}{StringTable.Get(18681)}");
				return false;
			}

			return true;
		}

		public static Boolean TryParseRowAmplitude(Byte[] rowBytesWithoutTimestamp, out float amplitude)
		{
			// Reads only the amplitude, at the fixed offset 13 - 8 = 5, which is the position the
			// full parse reaches after 4 flag bytes and 1 severity byte.
			return HdHelper.TryParseFloat(rowBytesWithoutTimestamp, BasicMathStaticDataFileRowReader.RowSize - 8, out amplitude);
		}
	}
#pragma warning restore 1591
}
