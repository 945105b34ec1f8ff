// Stands in for GenericParsing's GenericParser: reads delimited text rows (quoted fields, comment lines, an optional header row) from a TextReader.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace GenericParsing
{
	public class GenericParser : IDisposable
	{
		private TextReader _reader;

		private List<string> _columnNames;

		private List<string> _currentRow;

		private bool _headerRead;

		private int _lineNumber;

		public bool FirstRowHasHeader { get; set; }

		public char ColumnDelimiter { get; set; } = ',';

		public char CommentCharacter { get; set; } = '#';

		public char TextQualifier { get; set; } = '"';

		public int FileRowNumber => _lineNumber;

		public int LargestColumnCount { get; private set; }

		public string this[int columnIndex]
		{
			get
			{
				if (_currentRow == null || columnIndex < 0 || columnIndex >= _currentRow.Count)
				{
					return null;
				}
				return _currentRow[columnIndex];
			}
		}

		public GenericParser(TextReader textReader)
		{
			_reader = textReader ?? throw new ArgumentNullException("textReader");
		}

		public bool Read()
		{
			if (_reader == null)
			{
				throw new InvalidOperationException("The parser is closed.");
			}
			if (FirstRowHasHeader && !_headerRead)
			{
				_headerRead = true;
				_columnNames = ReadRow();
				if (_columnNames == null)
				{
					return false;
				}
				LargestColumnCount = Math.Max(LargestColumnCount, _columnNames.Count);
			}
			_currentRow = ReadRow();
			if (_currentRow == null)
			{
				return false;
			}
			LargestColumnCount = Math.Max(LargestColumnCount, _currentRow.Count);
			return true;
		}

		public string GetColumnName(int columnIndex)
		{
			if (_columnNames == null || columnIndex < 0 || columnIndex >= _columnNames.Count)
			{
				return null;
			}
			return _columnNames[columnIndex];
		}

		public void Close()
		{
			if (_reader != null)
			{
				_reader.Dispose();
				_reader = null;
			}
			_currentRow = null;
		}

		public void Dispose()
		{
			Close();
		}

		private List<string> ReadRow()
		{
			while (true)
			{
				int first = _reader.Peek();
				if (first == -1)
				{
					return null;
				}
				_lineNumber++;
				if (first == CommentCharacter)
				{
					_reader.ReadLine();
					continue;
				}
				List<string> fields = new List<string>();
				StringBuilder field = new StringBuilder();
				bool inQuotes = false;
				bool quoted = false;
				while (true)
				{
					int read = _reader.Read();
					if (read == -1)
					{
						break;
					}
					char c = (char)read;
					if (inQuotes)
					{
						if (c == TextQualifier)
						{
							if (_reader.Peek() == TextQualifier)
							{
								_reader.Read();
								field.Append(c);
							}
							else
							{
								inQuotes = false;
							}
						}
						else
						{
							if (c == '\n' || (c == '\r' && _reader.Peek() != '\n'))
							{
								_lineNumber++;
							}
							field.Append(c);
						}
					}
					else if (c == TextQualifier && field.Length == 0 && !quoted)
					{
						inQuotes = true;
						quoted = true;
					}
					else if (c == ColumnDelimiter)
					{
						fields.Add(field.ToString());
						field.Clear();
						quoted = false;
					}
					else if (c == '\r' || c == '\n')
					{
						if (c == '\r' && _reader.Peek() == '\n')
						{
							_reader.Read();
						}
						break;
					}
					else
					{
						field.Append(c);
					}
				}
				if (fields.Count == 0 && field.Length == 0 && !quoted)
				{
					continue;
				}
				fields.Add(field.ToString());
				return fields;
			}
		}
	}
}
