/*
 * Parses the fields of CSV rows: it splits a line on commas outside quotes, reads
 * invariant-culture floats and fixed-format UTC timestamps, and decodes hex text into byte, float
 * or int arrays. The array parsers share one pattern: skip two leading characters, turn each hex
 * pair into a byte through GetHexValue, and pass the bytes to Serializer, whose ArgumentException
 * becomes a false result.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using ch.AlraBex.Lantaria.Configuration.Utils;

namespace ch.AlraBex.Lantaria.DataManagement;

public static class RowParserHelper
{
    /// <summary>
    /// A comma splits only when an even number of quotes follows it to the end of the line, so it
    /// lies outside a quoted field; a,"b,c",d yields a, "b,c" and d.
    /// </summary>
    private static readonly Regex m_splitLineRegularExpression = new(",(?=(?:[^\"]*\"[^\"]*\")*[^\"]*$)", RegexOptions.Compiled);
    private const string DATE_FORMAT = "yyyy-MM-dd HH:mm:ss.fff";

	public static string[] SplitLine(string line)
	{
		var split = m_splitLineRegularExpression.Split(line);
		for (var i = 0; i < split.Length; i++)
		{
			// This removes every leading and trailing quote, not just one, and leaves quotes
			// inside a field in place.
			split[i] = split[i].TrimStart(new[] { '"' });
			split[i] = split[i].TrimEnd(new[] { '"' });
		}

		return split;
	}

	public static bool TryParseFloat(string input, out float value)
	{
		return float.TryParse(input, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	public static DateTime ParseTimeStamp(string input)
	{
		// Only the first 23 characters, the length of DATE_FORMAT, are read, so trailing text is
		// ignored and the result is UTC; a shorter input throws from the range slice.
		return DateTime.ParseExact(input[..DATE_FORMAT.Length], DATE_FORMAT,
			CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
	}

	public static bool TryParseTimeStamp(string input, out DateTime timestamp)
	{
		if (!string.IsNullOrEmpty(input) && input.Length >= DATE_FORMAT.Length)
		{
			try
			{
				return DateTime.TryParseExact(input[..DATE_FORMAT.Length], DATE_FORMAT,
					CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal,
					out timestamp);
			}
			catch (ArgumentOutOfRangeException)
			{
				timestamp = default;
				return false;
			}
		}

		timestamp = default;
		return false;
	}

	public static bool TryParseFloatArray(string input, out float[] values)
	{
		values = null;
		if (!string.IsNullOrEmpty(input))
		{
			// After the two skipped characters, the rest must be a multiple of four hex digits; a
			// 10-character input leaves 8 digits, which make 4 bytes, while a 1-character input
			// gives -1 and fails.
			var length = input.Length - 2;
			if (length % 4 != 0)
			{
				return false;
			}

			var bytes = new byte[length >> 1];
			for (var i = 0; i < length >> 1; i++)
			{
				bytes[i] = (byte)((GetHexValue(input[2 * i + 2]) << 4) + GetHexValue(input[2 * i + 3]));
			}

			try
			{
				values = Serializer.ToSingles(bytes, 0);
				return true;
			}
			catch (ArgumentException)
			{
				return false;
			}
		}

		return false;
	}

	public static bool TryParseFloatArrayWithStats(string input, out float[] values, out float minValue, out int indexOfMinValue, out float maxValue, out int indexOfMaxValue, out double meanValue, out double stdDeviation)
	{
		values = null;
		
		if (!string.IsNullOrEmpty(input))
		{
			var length = input.Length - 2;
			if (length % 4 != 0)
			{
				// Out parameters must be assigned on every exit, so each failure path sets all the
				// statistics to zero.
				maxValue = minValue = 0;
				indexOfMaxValue = indexOfMinValue = 0;
				stdDeviation = meanValue = 0;
				return false;
			}

			var bytes = new byte[length >> 1];
			for (var i = 0; i < length >> 1; i++)
			{
				bytes[i] = (byte)((GetHexValue(input[2 * i + 2]) << 4) + GetHexValue(input[2 * i + 3]));
			}

			try
			{
				values = Serializer.ToSinglesWithStats(bytes, out minValue, out indexOfMinValue, out maxValue, out indexOfMaxValue, out meanValue, out stdDeviation, 0);
				return true;
			}
			catch (ArgumentException)
			{
				maxValue = minValue = 0;
				indexOfMaxValue = indexOfMinValue = 0;
				stdDeviation = meanValue = 0;
				return false;
			}
		}
		maxValue = minValue = 0;
		indexOfMaxValue = indexOfMinValue = 0;
		stdDeviation = meanValue = 0;
		return false;	
	}

	public static bool TryParseIntArray(string input, out int[] values)
    {
        values = null;
		if (!string.IsNullOrEmpty(input))
		{
			var length = input.Length - 2;
			if (length % 4 != 0)
			{
				return false;
			}

			var bytes = new byte[length >> 1];
			for (var i = 0; i < length >> 1; i++)
			{
				bytes[i] = (byte)((GetHexValue(input[2 * i + 2]) << 4) + GetHexValue(input[2 * i + 3]));
			}

			try
			{
				values = Serializer.ToIntegers(bytes);
				return true;
			}
			catch (ArgumentException)
			{
				return false;
			}
		}

		return false;
    }

    public static bool TryParseByteArray(string input, out byte[] values)
    {
        values = null;
        if (!string.IsNullOrEmpty(input))
        {
            var length = input.Length - 2;
            // Only whole bytes are needed here, so 6 digits give 3 bytes, and the method returns
            // true once this check passes.
            if (length % 2 != 0)
            {
                return false;
            }

            values = new byte[length >> 1];
            for (var i = 0; i < length >> 1; i++)
            {
                values[i] = (byte)((GetHexValue(input[2 * i + 2]) << 4) + GetHexValue(input[2 * i + 3]));
            }

            return true;
        }

        return false;
    }

	private static int GetHexValue(char hex)
    {
        int value = hex;
        // Digits have '0' subtracted, other characters below 'a' are treated as uppercase letters,
        // and the rest as lowercase; 'F' gives 70 - 55 = 15 and 'c' gives 99 - 87 = 12.
        return value - (value < '0' + 10 ? '0' : (value < 'a' ? 'A' - 10 : 'a' - 10));
    }
}
