// Stands in for the SQL Anywhere statement parser: turns the dialect the callers send into SQLite statements with numbered host variables.
using System.Text;

namespace iAnywhere.Data.SQLAnywhere
{
	internal sealed class SASqlTranslator
	{
		internal const string MarkerPrefix = "@p";

		private readonly string _sql;

		private readonly StringBuilder _output = new StringBuilder();

		private readonly List<string> _markers = new List<string>();

		private readonly Dictionary<int, string> _pendingLimits = new Dictionary<int, string>();

		private int _position;

		private int _depth;

		private string _previousToken = string.Empty;

		public string Text
		{
			get { return _output.ToString(); }
		}

		public IList<string> Markers
		{
			get { return _markers; }
		}

		private SASqlTranslator(string sql)
		{
			_sql = sql ?? string.Empty;
		}

		public static SASqlTranslator Translate(string sql)
		{
			var translator = new SASqlTranslator(sql);
			translator.Run();
			return translator;
		}

		private void Run()
		{
			while (_position < _sql.Length)
			{
				char c = _sql[_position];
				char next = _position + 1 < _sql.Length ? _sql[_position + 1] : '\0';
				if (c == '\'' || c == '"')
				{
					CopyQuoted(c, c);
					_previousToken = "'";
				}
				else if (c == '[')
				{
					CopyQuoted('[', ']');
					_previousToken = "[";
				}
				else if ((c == '-' && next == '-') || (c == '/' && next == '/'))
				{
					int end = _sql.IndexOf('\n', _position);
					end = end < 0 ? _sql.Length : end;
					_output.Append(_sql, _position, end - _position);
					_position = end;
				}
				else if (c == '/' && next == '*')
				{
					int end = _sql.IndexOf("*/", _position + 2, StringComparison.Ordinal);
					end = end < 0 ? _sql.Length : end + 2;
					_output.Append(_sql, _position, end - _position);
					_position = end;
				}
				else if (c == '?')
				{
					AddMarker(null);
					_position++;
				}
				else if (c == '@' && next == '@')
				{
					int end = SkipIdentifier(_position + 2);
					_output.Append(_sql, _position, end - _position);
					_position = end;
					_previousToken = "@@";
				}
				else if ((c == '@' || c == ':') && IsIdentifierStart(next) && !(c == ':' && _position > 0 && (IsIdentifierPart(_sql[_position - 1]) || _sql[_position - 1] == ':')))
				{
					int end = SkipIdentifier(_position + 1);
					AddMarker(_sql.Substring(_position, end - _position));
					_position = end;
				}
				else if (c == '(')
				{
					_output.Append(c);
					_position++;
					_depth++;
					_previousToken = "(";
				}
				else if (c == ')')
				{
					FlushLimit(_depth);
					_output.Append(c);
					_position++;
					_depth = Math.Max(0, _depth - 1);
					_previousToken = ")";
				}
				else if (c == ';')
				{
					FlushLimit(_depth);
					_output.Append(c);
					_position++;
					_previousToken = ";";
				}
				else if (IsIdentifierStart(c))
				{
					int end = SkipIdentifier(_position);
					string word = _sql.Substring(_position, end - _position);
					_position = end;
					HandleWord(word);
				}
				else
				{
					if (!char.IsWhiteSpace(c))
					{
						_previousToken = c.ToString();
					}
					_output.Append(c);
					_position++;
				}
			}
			FlushLimit(_depth);
			for (int depth = _depth - 1; depth >= 0; depth--)
			{
				FlushLimit(depth);
			}
		}

		private void HandleWord(string word)
		{
			string upper = word.ToUpperInvariant();
			if (upper == "TOP" && (_previousToken == "SELECT" || _previousToken == "DISTINCT" || _previousToken == "ALL"))
			{
				int start = SkipWhiteSpace(_position);
				int end = start;
				while (end < _sql.Length && char.IsDigit(_sql[end]))
				{
					end++;
				}
				if (end > start)
				{
					_pendingLimits[_depth] = _sql.Substring(start, end - start);
					_position = SkipWhiteSpace(end);
					return;
				}
			}
			if (upper == "OPTION")
			{
				int open = SkipWhiteSpace(_position);
				if (open < _sql.Length && _sql[open] == '(')
				{
					int close = FindClosingParenthesis(open);
					if (close > open)
					{
						TrimTrailingSpace();
						_position = close + 1;
						return;
					}
				}
			}
			if (upper == "FROM")
			{
				int start = SkipWhiteSpace(_position);
				int end = SkipIdentifier(start);
				string table = _sql.Substring(start, end - start).ToUpperInvariant();
				if (table == "SYS" && end < _sql.Length && _sql[end] == '.')
				{
					end = SkipIdentifier(end + 1);
					table = _sql.Substring(start, end - start).ToUpperInvariant();
				}
				if ((table == "DUMMY" || table == "SYS.DUMMY") && (end >= _sql.Length || !IsIdentifierPart(_sql[end])))
				{
					TrimTrailingSpace();
					_position = end;
					return;
				}
			}
			_output.Append(word);
			_previousToken = upper;
		}

		private void AddMarker(string name)
		{
			_output.Append(MarkerPrefix).Append(_markers.Count);
			_markers.Add(name);
			_previousToken = "?";
		}

		private void FlushLimit(int depth)
		{
			string limit;
			if (_pendingLimits.TryGetValue(depth, out limit))
			{
				_pendingLimits.Remove(depth);
				TrimTrailingSpace();
				_output.Append(" LIMIT ").Append(limit);
			}
		}

		private void TrimTrailingSpace()
		{
			int length = _output.Length;
			while (length > 0 && char.IsWhiteSpace(_output[length - 1]))
			{
				length--;
			}
			_output.Length = length;
		}

		private void CopyQuoted(char open, char close)
		{
			int end = _position + 1;
			while (end < _sql.Length)
			{
				if (_sql[end] == close)
				{
					if (open == close && end + 1 < _sql.Length && _sql[end + 1] == close)
					{
						end += 2;
						continue;
					}
					end++;
					break;
				}
				end++;
			}
			_output.Append(_sql, _position, end - _position);
			_position = end;
		}

		private int FindClosingParenthesis(int open)
		{
			int depth = 0;
			for (int i = open; i < _sql.Length; i++)
			{
				if (_sql[i] == '(')
				{
					depth++;
				}
				else if (_sql[i] == ')' && --depth == 0)
				{
					return i;
				}
			}
			return -1;
		}

		private int SkipWhiteSpace(int index)
		{
			while (index < _sql.Length && char.IsWhiteSpace(_sql[index]))
			{
				index++;
			}
			return index;
		}

		private int SkipIdentifier(int index)
		{
			while (index < _sql.Length && IsIdentifierPart(_sql[index]))
			{
				index++;
			}
			return index;
		}

		private static bool IsIdentifierStart(char c)
		{
			return char.IsLetter(c) || c == '_' || c == '#' || c == '$';
		}

		private static bool IsIdentifierPart(char c)
		{
			return char.IsLetterOrDigit(c) || c == '_' || c == '#' || c == '$' || c == '@';
		}
	}
}
