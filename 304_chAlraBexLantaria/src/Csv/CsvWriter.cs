using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ch.AlraBex.Lantaria.Csv
{
	/// <summary>
	/// Use this writer to handle CSV files.
	/// </summary>
	public abstract partial class CsvWriter : IDisposable
	{
		private readonly string m_listSeparator;
		private readonly bool m_useQuoteForStrings;
		private const string QUOTE = "\"";
		/// <summary>
		/// Embedded quotes are doubled, e.g. a"b becomes "a""b" when quoting is on.
		/// </summary>
		private const string QUOTE_DOUBLED = QUOTE + QUOTE;
		protected TextWriter Writer { get; set; }

		/// <summary>
		///   Builds a new CsvWriter with the given settings.
		/// </summary>
		/// <param name="listSeparator">The list separator used to split values in a line.</param>
		/// <param name="useQuoteForStrings">Wether the strings should be escaped (wrapped in double quotes).</param>
		protected CsvWriter(string listSeparator, bool useQuoteForStrings)
		{
			m_listSeparator = listSeparator;
			m_useQuoteForStrings = useQuoteForStrings;
		}

		/// <summary>
		///   Wrapper around the internal writer Dispose method.
		/// </summary>
		public void Dispose()
		{
			// A writer that was never set is skipped, so Dispose is harmless before Writer is
			// assigned.
			if (Writer == null)
			{
				return;
			}

			Writer.Flush();
			Writer.Close();
		}

		/// <summary>
		///   Writes a line given a collection of string values.
		///   Strings are escaped, joined with the list separator.
		/// </summary>
		public void WriteLine(IEnumerable<String> line)
		{
			// Every value is escaped, numbers included, when quoting is on.
			Writer.WriteLine(String.Join(m_listSeparator, line.Select(Escape)));
		}

		/// <summary>
		///   Writes a new line with the given value.
		/// </summary>
		/// <param name="line">string to write, it will not be escaped.</param>
		public void WriteLine(string line)
		{
			// Written exactly as given; separators or quotes inside are not escaped.
			Writer.WriteLine(line);
		}

		/// <summary>
		/// Escape the input string.
		/// </summary>
		protected String Escape(String data)
		{
			if (data == null)
			{
				// Null stays null, so a missing value is written unquoted and empty.
				return null;
			}

			if (m_useQuoteForStrings)
			{
				data = data.Replace(QUOTE, QUOTE_DOUBLED);
				return String.Format(QUOTE + "{0}" + QUOTE, data);
			}

			return data;
		}
	}
}
