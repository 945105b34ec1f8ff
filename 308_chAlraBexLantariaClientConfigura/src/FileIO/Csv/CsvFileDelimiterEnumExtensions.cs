/*
 * Maps a CSV delimiter value to its separator character or to its localized display name.
 */
using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Properties;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.FileIO.Csv
{
	using Resources = ch.AlraBex.Lantaria.Client.Configurator.Common.Properties.Resources;
	internal static class CsvFileDelimiterEnumExtensions
	{
		public static char ToSeparator(this CsvFileDelimiter value)
		{
			switch (value)
			{
			case CsvFileDelimiter.Comma:
				return ',';
			case CsvFileDelimiter.Semicolon:
				return ';';
			case CsvFileDelimiter.Tab:
				return '\t';
			// Other and any undefined value have no fixed character, so they throw here, although
			// ToLocalizedString accepts Other.
			default:
				throw new NotSupportedException(StringTable.Get(23417));
			}
		}

		public static string ToLocalizedString(this CsvFileDelimiter value)
		{
			switch (value)
			{
			case CsvFileDelimiter.Comma:
				return Resources.CSV_Delimiter_Comma;
			case CsvFileDelimiter.Semicolon:
				return Resources.CSV_Delimiter_Semicolon;
			case CsvFileDelimiter.Tab:
				return Resources.CSV_Delimiter_Tab;
			case CsvFileDelimiter.Other:
				return Resources.CSV_Delimiter_Other;
			// Only values outside the four named members get here, and the value is formatted into
			// the message.
			default:
				throw new NotSupportedException(string.Format(StringTable.Get(23411), value));
			}
		}
	}
}
