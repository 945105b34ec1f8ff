/*
 * Formats values as fixed-width or labelled text for trace output: scalars, byte buffers as hex
 * dumps, DataSet, DataTable and DataRow contents as bordered text tables, and XML nodes as
 * indented markup. The table formatters use two passes. DataTableColumnSize first measures every
 * column, then DataTableColumnString and DataRowString pad or cut each cell to those widths, so
 * the rows line up. Every cell goes through ToString(object) before it is measured or printed, so
 * nulls and blank strings show up as visible placeholders.
 */
using System.Data;
using System.Text;
using System.Xml;


namespace System.Diagnostics
{
  /// <summary>
  /// Defines TraceEx class.
  /// </summary>
  public static class TraceEx
  {
    #region Public Methods

    public static string ToString(object obj)
    {
      // DBNull is tested before null so database nulls get their own label; empty and
      // all-whitespace strings get placeholders too, so they cannot vanish from a trace line.
      if (obj == DBNull.Value)
      {
        return "<NULL(DBNull)>";
      }

      if (obj == null)
      {
        return "<NULL>";
      }

      if (obj is string)
      {
        string obj_as_string = obj as string;

        if (obj_as_string.Length == 0)
        {
          return "<Empty string>";
        }

        if (obj_as_string.Trim().Length == 0)
        {
          return "<Whitespace(s) string>";
        }

        return obj_as_string;
      }

      return obj.ToString();
    }

    public static string ToString(DateTime dateTime, string format)
    {
      return dateTime.ToString(format);
    }

    public static string ToString(string str, int length)
    {
      string tmp = str.Trim();

      // Trims, then cuts or right-pads to exactly length characters; e.g. "abcdefgh" with length 6
      // keeps 3 characters and appends the ellipsis, giving "abc...", while "ab" becomes "ab" plus
      // 4 spaces.
      if (tmp.Length > length)
      {
        tmp = tmp.Substring(0, length - 3) + "...";
      }
      else if (length - tmp.Length > 0)
      {
        tmp += new string(' ', length - tmp.Length);
      }

      return tmp;
    }

    public static string ToString(int value, int size)
    {
      string tmp = value.ToString();

      // Right-aligns the number in size characters; a number that is too wide keeps its last
      // size-1 digits behind a '#' marker, e.g. 123456 with size 4 gives "#456".
      if (tmp.Length < size)
      {
        tmp = tmp.PadLeft(size, ' ');
      }
      else if (tmp.Length > size)
      {
        tmp = "#" + tmp.Substring(tmp.Length - (size - 1), size - 1);
      }

      return tmp;
    }

    public static string ToString(double value, int size, int precision)
    {
      // The n format adds culture-specific group separators, so with comma grouping 1234.5 at
      // precision 2 becomes "1,234.50"; with size 5 that keeps the last four characters, giving
      // "#4.50".
      string tmp = string.Format("{0:n" + precision.ToString() + "}", value);

      if (tmp.Length < size)
      {
        tmp = new string(' ', size - tmp.Length) + tmp;
      }
      else if (tmp.Length > size)
      {
        tmp = "#" + tmp.Substring(tmp.Length - (size - 1), size - 1);
      }

      return tmp;
    }

    public static string ToString(byte[] buffer)
    {
      int i;
      int total = buffer.Length;
      StringBuilder sb = new StringBuilder(total * 4);

      // Each pass emits one dump row of up to 16 bytes: hex pairs, a '-' instead of a space before
      // the ninth byte, then the printable characters.
      for (i = 0; i < total; i += 16)
      {
        if ((i != 0) && ((i % 16) == 0))
        {
          sb.Append(Environment.NewLine);
        }

        int j;

        for (j = i; (j < (i + 16)) && (j < total); j++)
        {
          if (((j != i)) && ((j % 8) == 0))
          {
            sb.Append('-');
          }
          else
          {
            sb.Append(' ');
          }

          sb.Append(buffer[j].ToString("X2"));
        }

        if (j == i + 16)
        {
          sb.Append(' ');
        }

        // A short last row is padded with three spaces per missing byte, the width of one hex pair
        // with its separator.
        for (; j < i + 16; j++)
        {
          sb.Append("   ");
        }

        for (j = i; (j < (i + 16)) && (j < total); j++)
        {
          // Bytes 32 through 127 print as their ASCII characters; all others show as '.'.
          if ((32 <= buffer[j]) && (buffer[j] < 128))
          {
            sb.Append(Convert.ToChar(buffer[j]));
          }
          else
          {
            sb.Append('.');
          }
        }
      }

      // A full last row gets no trailing newline; a partial one does.
      if ((total % 16) != 0)
      {
        sb.Append(Environment.NewLine);
      }

      return sb.ToString();
    }

    public static string ToString(DataSet ds)
    {
      StringBuilder sb = new StringBuilder(4096);

      if (ds != null)
      {
        sb.Append("DataSet("
          + ToString(ds.DataSetName) + ")" + Environment.NewLine);
      }

      if ((ds != null) && (ds.Tables.Count > 0))
      {
        foreach (DataTable dt in ds.Tables)
        {
          sb.Append(ToString(dt));
        }
      }

      return sb.ToString();
    }

    public static string ToString(DataTable dt)
    {
      StringBuilder sb = new StringBuilder(4096);

      if (dt != null)
      {
        sb.Append("DataTable("
          + ToString(dt.TableName) + ")" + Environment.NewLine);
      }

      if ((dt != null) && (dt.Columns.Count > 0))
      {
        int totLength = 0;
        // totLength is the full table width including the '|' borders, and is used for the dashed
        // and double rule lines.
        int[] columnSize = DataTableColumnSize(dt, ref totLength);

        sb.Append(new string('-', totLength));
        sb.Append(DataTableColumnString(dt, columnSize));
        sb.Append(Environment.NewLine);

        sb.Append(new string('=', totLength));
        sb.Append(Environment.NewLine);

        for (int i = 0; i < dt.Rows.Count; i++)
        {
          DataRow dr = dt.Rows[i];

          sb.Append(DataRowString(dr, columnSize));
          sb.Append(Environment.NewLine);
        }

        sb.Append(new string('-', totLength));
        sb.Append(Environment.NewLine);
      }

      return sb.ToString();
    }

    public static string ToString(DataRow dr)
    {
      StringBuilder sb = new StringBuilder(4096);

      if ((dr != null) && (dr.Table != null) && (dr.Table.Columns.Count > 0))
      {
        DataTable dt = dr.Table;

        int totLength = 0;
        int[] columnSize = DataTableColumnSize(dt, ref totLength);

        sb.Append(DataRowString(dr, columnSize));
        sb.Append(Environment.NewLine);
      }

      return sb.ToString();
    }

    public static string ToString(XmlDocument xmlDoc)
    {
      StringBuilder sb = new StringBuilder(512);

      foreach (XmlNode node in xmlDoc.ChildNodes)
      {
        sb.Append(ToString(node));
      }

      return sb.ToString();
    }

    public static string ToString(XmlNode xmlNode)
    {
      System.IO.StringWriter sw = new System.IO.StringWriter();
      XmlTextWriter xtw = new XmlTextWriter(sw);

      xtw.Formatting = Formatting.Indented;

      xmlNode.WriteTo(xtw);

      return sw.ToString();
    }

    #endregion Public Methods

    #region Private Methods

    private static int[] DataTableColumnSize(DataTable dt, ref int totLength)
    {
      int[] size = new int[dt.Columns.Count];

      for (int i = 0; i < dt.Columns.Count; i++)
      {
        size[i] = dt.Columns[i].ColumnName.Length;
      }

      for (int i = 0; i < dt.Rows.Count; i++)
      {
        for (int j = 0; j < dt.Columns.Count; j++)
        {
          size[j] = Math.Max(size[j], TraceEx.ToString(dt.Rows[i][j]).Length);
        }
      }

      for (int i = 0; i < dt.Columns.Count; i++)
      {
        // Widths are capped at 20, so longer cells are cut with "..." by ToString(string, int);
        // totLength adds one per column for its right border plus one for the left border, e.g.
        // widths 4 and 7 give 14.
        size[i] = Math.Min(size[i], 20);
        totLength = totLength + size[i] + 1;
      }

      totLength = totLength + 1;

      return size;
    }

    private static string DataTableColumnString(DataTable dt, int[] size)
    {
      StringBuilder sb = new StringBuilder(512);

      for (int i = 0; i < dt.Columns.Count; i++)
      {
        if (i == 0)
        {
          sb.Append('|');
        }

        sb.Append(TraceEx.ToString(dt.Columns[i].ColumnName, size[i]) + '|');
      }

      return sb.ToString();
    }

    private static string DataRowString(DataRow dr, int[] size)
    {
      DataTable dt = dr.Table;
      StringBuilder sb = new StringBuilder(512);

      for (int i = 0; i < dt.Columns.Count; i++)
      {
        if (i == 0)
        {
          sb.Append('|');
        }

        sb.Append(TraceEx.ToString(TraceEx.ToString(dr[i]), size[i]) + '|');
      }

      return sb.ToString();
    }

    #endregion Private Methods
  }
}
