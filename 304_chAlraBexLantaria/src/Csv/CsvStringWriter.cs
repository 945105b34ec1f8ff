/*
 * Collects CSV output in memory through a StringWriter, so the text written so far can be read
 * back.
 */
using System.IO;

namespace ch.AlraBex.Lantaria.Csv
{
	public class CsvStringWriter : CsvWriter
	{
		public CsvStringWriter(string listSeparator, bool useQuoteForStrings) : base(listSeparator, useQuoteForStrings)
		{
			Writer = new StringWriter();
		}

		public string CurrentString
		{
			get { return Writer.ToString(); }
		}
	}
}
