/*
 * Writes CSV to a file by giving the base writer a StreamWriter that overwrites any existing file;
 * a null encoding uses StreamWriter's default.
 */
using System.IO;
using System.Text;

namespace ch.AlraBex.Lantaria.Csv
{
  public class CsvFileWriter : CsvWriter
  {
    public CsvFileWriter(string filePath, string listSeparator, bool useQuoteForStrings, Encoding encoding)
      : base(listSeparator, useQuoteForStrings)
    {
      Writer = encoding != null ? new StreamWriter(filePath, false, encoding) : new StreamWriter(filePath, false);
    }
  }
}
