/*
 * Reads the fields that basic-math rows share from the bytes after the timestamp: 4 bytes of flags
 * at offset 0, then one severity byte at offset 4. On success arrayPosition ends at 5, where
 * callers continue with their own fields. On failure it logs the offset and the array length and
 * returns false; severity is preset to Unknown before parsing starts.
 */
using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
#pragma warning disable 1591

	internal static class BasicMathStaticDataFileRowReader
	{
		private static readonly Lantaria.Logger _logger = Lantaria.LoggerProvider.GetLogger(
			StringTable.Get(18445)
		);

		/// <summary>
		/// Used by callers as 13 - 8 = 5 to locate the first field after the shared part.
		/// </summary>
		public static readonly int RowSize = 13;

		public static Boolean TryParseRow(Byte[] rowBytesWithoutTimestamp, out Lantaria.Data.BasicMath.DataFlags flags, out Lantaria.SeverityLevel severityLevel, out int arrayPosition)
		{
			arrayPosition= 0;
			severityLevel = SeverityLevel.Unknown;

			if (!HdHelper.TryParseEnumFromUInt(rowBytesWithoutTimestamp, arrayPosition, out flags))
			{
				_logger.Error($"{StringTable.Get(18780)}{arrayPosition}{StringTable.Get(18683)}{rowBytesWithoutTimestamp.Length}{StringTable.Get(18678)}");
				return false;
			}
			arrayPosition += 4;

			if (!HdHelper.TryParseSeverityLevel(rowBytesWithoutTimestamp, arrayPosition, out severityLevel))
			{
				_logger.Error($"{StringTable.Get(18672)}{arrayPosition}{StringTable.Get(18683)}{rowBytesWithoutTimestamp.Length}{StringTable.Get(18678)}");
				return false;
			}
			arrayPosition += 1;

			return true;
		}
	}
#pragma warning restore 1591
}
