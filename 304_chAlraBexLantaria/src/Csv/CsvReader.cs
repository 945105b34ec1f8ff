/*
 * Reads a delimited text file row by row through GenericParser and takes the first row as the
 * header. The constructor opens the file, counts its lines, rewinds and sets up the parser. Read
 * advances one row, and on its first successful call it maps header names to column indexes,
 * ignoring case. Derived classes then fetch cells of the current row by name through TryGetValue,
 * which needs one successful Read first. Dispose releases the parser, the reader and the stream,
 * after which Read returns false.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Streams;
using GenericParsing;

namespace ch.AlraBex.Lantaria.Csv
{
  /// <summary>
  ///   Reads rows of values from a csv formatted file.
  /// </summary>
  public class CsvReader : IDisposable
  {
    #region Public Properties

    /// <summary>
    /// Counts every physical line, including the header and comment lines; a quoted value spanning
    /// two lines counts twice.
    /// </summary>
    public long LineCount { get; }

    #endregion Public Properties

    #region Protected Constructors

    /// <summary>
    ///   Open a file for reading values from a csv formatted file.
    /// </summary>
    /// <param name="filePath">path of the csv formatted file</param>
    /// <param name="separator">separator char between columns</param>
    /// <param name="encoding">
    ///   the binary file encoding if known, if null is specified the encoding is default to "UTF-8"
    /// </param>
    protected CsvReader(string filePath, char separator = '\0', Encoding encoding = null)
    {
      // '\0' means no separator was given: the first char of the current culture's list separator
      // is used, or ',' if that separator is empty.
      if (separator == '\0')
      {
        var defaultListSeparator = LantariaCultureInfo.CurrentCulture.TextInfo.ListSeparator;
        // .Length test with 0 to avoid any crash
        separator = defaultListSeparator.Length > 0 ? defaultListSeparator[0] : ',';
      }

      _inputStream = new SafeFinalizerFileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);
      LineCount = ExtractLineCount(_inputStream);
      // ExtractLineCount read the stream to its end through its own StreamReader, now disposed;
      // the parser must start again from byte zero on the same stream.
      _inputStream.Position = 0; // rewind
      _reader = encoding == null ? new StreamReader(new NonClosingStreamWrapper(_inputStream)) : new StreamReader(new NonClosingStreamWrapper(_inputStream), encoding);
      _parser = new GenericParser(_reader)
      {
        FirstRowHasHeader = true,
        ColumnDelimiter = separator, // "list separator",
        CommentCharacter = '/',
        TextQualifier = '\"' // '\"'
      };
    }

    #endregion Protected Constructors

    protected string[] ColumnNames => _readColumns == null
              ? Array.Empty<string>()
              : _readColumns.Keys.ToArray();

    #region Public Properties

    public int CurrentLineNumber => _parser.FileRowNumber;

    #endregion Public Properties

    #region Public Methods

    public virtual bool Read(ICollection<CsvResultInfo> results)
    {
      if (results == null)
      {
        throw new ArgumentNullException(nameof(results));
      }

      // Null only after Dispose.
      if (_parser == null)
      {
        _logger.Warning("Reader closed, no more data can be read.");
        return false;
      }

      // get the values, false if EOF
      var newLine = _parser.Read();

      if (!newLine)
      {
        _logger.Warning($"EOF reached at row: {_parser.FileRowNumber}");
      }

      // Only the first row that reads successfully builds the map; if Read first returns false,
      // _readColumns stays null.
      if (_readColumns == null && newLine)
        // first checking, fill _readColumns with the column index found
      {
        _readColumns = new Dictionary<string, int>(_parser.LargestColumnCount, new ColumnNameEqualityComparer());

        // create a dictionary
        foreach (var i in Enumerable.Range(0, _parser.LargestColumnCount))
        {
          var columnName = _parser.GetColumnName(i);
          if (string.IsNullOrEmpty(columnName))
          {
            // The position shown is 1-based. A nameless column is only a warning and is left out
            // of the map.
            results.Add(new CsvResultInfo(string.Format(CsvResource.EmptyColumn, i + 1), Result.Warning));
          }
          else
          {
            if (!_readColumns.ContainsKey(columnName))
            {
              _readColumns.Add(columnName, i);
            }
            else
            {
              // The comparer finds duplicates regardless of case: 'Name' at index 0 and 'NAME' at
              // index 3 report positions 1 and 4. The first occurrence keeps the mapping.
              results.Add(new CsvResultInfo(string.Format(CsvResource.DuplicateColumn,
                  columnName,
                  _readColumns.First(o => o.Key.Equals(columnName, StringComparison.InvariantCultureIgnoreCase)).Value + 1,
                  i + 1), Result.Error, columnName, CurrentLineNumber)
              );
            }
          }
        }

        // Checks the whole collection, so an Error the caller added before this call also stops
        // the read here.
        if (results.Any(e => e.Result == Result.Error))
        {
          // cannot continue for it will crash at next parsing
          throw new InvalidOperationException("Invalid Csv header row, review read result.");
        }
      }

      return newLine;
    }

    #endregion Public Methods

    #region Protected Methods

    protected bool TryGetValue(string columnName, out string value)
    {
      // Returns the text of the current row; a column missing from the header gives false and
      // null.
      if (_readColumns.TryGetValue(columnName, out var valueIndex))
      {
        value = _parser[valueIndex];
        return true;
      }

      value = null;
      return false;
    }

    #endregion Protected Methods

    #region Private Methods

    private static long ExtractLineCount(Stream fileStream)
    {
      long count = 0;

      using (var reader = new StreamReader(new NonClosingStreamWrapper(fileStream)))
      {
        while (reader.ReadLine() != null)
        {
          count++;
        }
      }

      return count;
    }

    #endregion Private Methods

    #region Private Fields

    private static readonly Logger _logger = LoggerProvider.GetLogger("Csv Reader");

    private GenericParser _parser; // the generic reader parser

    private Stream _inputStream; // the file input stream

    private Dictionary<string, int> _readColumns; // file column name, index pairs
    private StreamReader _reader;

    #endregion Private Fields

    #region Private Classes

    private class ColumnNameEqualityComparer : IEqualityComparer<string>
    {
      #region Public Methods

      /// <summary>
      /// Both sides are lowered with the current culture, and GetHashCode lowers the same way so
      /// that equal names hash alike.
      /// </summary>
      public bool Equals(string x, string y)
      {
        return object.Equals(x, y) ||
            (x != null && y != null && object.Equals(x.ToLower(), y.ToLower()));
      }

      public int GetHashCode(string obj)
      {
        if (obj == null)
        {
          return 0;
        }
        else
        {
          return obj.ToLower().GetHashCode();
        }
      }

      #endregion Public Methods
    }

    #endregion Private Classes

    /// <summary>
    /// Each member is set to null after release, so a second call does nothing and a later Read
    /// logs a warning and returns false.
    /// </summary>
    public virtual void Dispose()
    {
      if (_parser != null)
      {
        _parser.Close();
        _parser.Dispose();
        _parser = null;
      }

      _reader?.Dispose();
      _reader = null;
      _inputStream?.Dispose();
      _inputStream = null;
    }
  }
}
