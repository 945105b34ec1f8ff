/*
 * Turns a DataTable into CSV text, either returned as a string or written to a file. Both public
 * entry points build a CsvWriter and pass it to one shared routine. That routine writes optional
 * '#'-prefixed comment lines, then a header row of column captions, then one line per data row.
 * Each cell goes through a table of converters keyed by type and falls back to ToString, so
 * callers change how a type is written by editing Converters before exporting.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using ch.AlraBex.Lantaria.Configuration;

namespace ch.AlraBex.Lantaria.Csv
{
  public static class CsvDataTableExporter
  {
    /// <summary>
    /// Created lazily on first access and shared by every export in the process, so an entry added
    /// here affects all later exports.
    /// </summary>
    public static Dictionary<Type, Func<object, string>> Converters
    {
      get
      {
        if (m_converters == null)
        {
          // override the ToString() of some types
          m_converters = new Dictionary<Type, Func<object, string>>
          {
            // use invariant with "hundred" 2014/06/11 12:09:27.123
            { typeof(DateTime), o => ((DateTime)o).ToString(LantariaCultureInfo.HundredMillisecondPrecisionCulture) }
          };
        }

        return m_converters;
      }
    }

    public static string GenerateCsvToString(DataTable dataTable,
      string listSeparator, bool useQuoteForStrings, string[] headerCommentLines = null)
    {
      var writer = new CsvStringWriter(listSeparator, useQuoteForStrings);

      GenerateCsv(dataTable, writer, headerCommentLines);

      // Read only after GenerateCsv returns, so the string holds the comment, header and data
      // lines together.
      return writer.CurrentString;
    }

    public static void GenerateCsvToFile(DataTable dataTable, string filePath,
      string listSeparator, bool useQuoteForStrings, string[] headerCommentLines = null, Encoding encoding = null)
    {
      // A null encoding falls back to UTF-8 here, so CsvFileWriter is always given one.
      encoding = encoding ?? Encoding.UTF8;

      using (CsvWriter writer = new CsvFileWriter(filePath, listSeparator, useQuoteForStrings, encoding))
      {
        GenerateCsv(dataTable, writer, headerCommentLines);
      }
    }

    private static void GenerateCsv(DataTable dataTable, CsvWriter writer, string[] headerCommentLines)
    {
      GenerateHeaderCommentLines(headerCommentLines, writer);
      GenerateHeaderRow(dataTable, writer);

      // All data follows
      foreach (DataRow dataTableRow in dataTable.Rows)
      {
        GenerateRow(dataTableRow, writer);
      }
    }

    private static void GenerateHeaderRow(DataTable dataTable, CsvWriter writer)
    {
      // columns set

      writer.WriteLine(dataTable.Columns.Cast<DataColumn>().Select(c => c.Caption));
    }

    private static void GenerateRow(DataRow row, CsvWriter writer)
    {
      // Create new line for each row
      writer.WriteLine(Convert(row.ItemArray));
    }

    private static IEnumerable<string> Convert(IEnumerable<object> itemArray)
    {
      var convertedValues = new List<string>();

      foreach (var item in itemArray)
      {
        // Lookup uses the exact runtime type, so a type derived from a registered one is not
        // converted. DBNull cells find no entry and go to ToString, which gives an empty field.
        if (Converters.TryGetValue(item.GetType(), out var convertFunction))
        {
          convertedValues.Add(convertFunction.Invoke(item));
        }
        else
        {
          convertedValues.Add(item.ToString());
        }
      }

      return convertedValues;
    }

    private static void GenerateHeaderCommentLines(string[] headerCommentLines, CsvWriter writer)
    {
      if ((headerCommentLines != null) && (headerCommentLines.Length > 0))
      {
        foreach (var headerCommentLine in headerCommentLines)
        {
          writer.WriteLine($"#{headerCommentLine}");
        }
      }
    }

    private static Dictionary<Type, Func<object, string>> m_converters;
  }
}
