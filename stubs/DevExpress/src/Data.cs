// Stand-in for DevExpress.Data and DevExpress.Data.Filtering: unbound column types and a small filter criteria language (Like, =, <>, And, Or, Not)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace DevExpress.Data
{
	public enum UnboundColumnType
	{
		Bound,
		Integer,
		Decimal,
		DateTime,
		String,
		Boolean,
		Object
	}

	public class SelectionChangedEventArgs : EventArgs
	{
		public SelectionChangedEventArgs()
			: this(System.ComponentModel.CollectionChangeAction.Refresh, -1)
		{
		}

		public SelectionChangedEventArgs(System.ComponentModel.CollectionChangeAction action, int controllerRow)
		{
			Action = action;
			ControllerRow = controllerRow;
		}

		public System.ComponentModel.CollectionChangeAction Action { get; }

		public int ControllerRow { get; }
	}

	public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

	public enum ColumnSortOrder
	{
		None,
		Ascending,
		Descending
	}
}

namespace DevExpress.Data.Filtering
{
	public abstract partial class CriteriaOperator
	{
		public static CriteriaOperator Parse(string criteria)
		{
			if (string.IsNullOrWhiteSpace(criteria))
			{
				return null;
			}
			return new Helpers.CriteriaParser(criteria).ParseExpression();
		}

		public static string ToString(CriteriaOperator criteria)
		{
			return criteria == null ? string.Empty : criteria.ToString();
		}

		public static CriteriaOperator And(params CriteriaOperator[] operands)
		{
			return Combine(GroupOperatorType.And, operands);
		}

		public static CriteriaOperator Or(params CriteriaOperator[] operands)
		{
			return Combine(GroupOperatorType.Or, operands);
		}

		private static CriteriaOperator Combine(GroupOperatorType type, CriteriaOperator[] operands)
		{
			List<CriteriaOperator> list = new List<CriteriaOperator>();
			foreach (CriteriaOperator operand in operands)
			{
				if (operand != null)
				{
					list.Add(operand);
				}
			}
			if (list.Count == 0)
			{
				return null;
			}
			return list.Count == 1 ? list[0] : new GroupOperator(type, list.ToArray());
		}

		public abstract bool Fit(Func<string, object> getValue);

		internal abstract object Evaluate(Func<string, object> getValue);
	}

	public class OperandProperty : CriteriaOperator
	{
		public OperandProperty(string propertyName)
		{
			PropertyName = propertyName;
		}

		public string PropertyName { get; }

		public override bool Fit(Func<string, object> getValue)
		{
			return Convert.ToBoolean(Evaluate(getValue) ?? false);
		}

		internal override object Evaluate(Func<string, object> getValue)
		{
			return getValue(PropertyName);
		}

		public override string ToString()
		{
			return "[" + PropertyName + "]";
		}
	}

	public class OperandValue : CriteriaOperator
	{
		public OperandValue(object value)
		{
			Value = value;
		}

		public object Value { get; }

		public override bool Fit(Func<string, object> getValue)
		{
			return Convert.ToBoolean(Value ?? false);
		}

		internal override object Evaluate(Func<string, object> getValue)
		{
			return Value;
		}

		public override string ToString()
		{
			if (Value == null)
			{
				return "null";
			}
			if (Value is string text)
			{
				return "'" + text.Replace("'", "''") + "'";
			}
			return Convert.ToString(Value, CultureInfo.InvariantCulture);
		}
	}

	public enum BinaryOperatorType
	{
		Equal,
		NotEqual,
		Greater,
		Less,
		LessOrEqual,
		GreaterOrEqual,
		Like
	}

	public class BinaryOperator : CriteriaOperator
	{
		public BinaryOperator(CriteriaOperator left, CriteriaOperator right, BinaryOperatorType type)
		{
			LeftOperand = left;
			RightOperand = right;
			OperatorType = type;
		}

		public BinaryOperator(string propertyName, object value, BinaryOperatorType type)
			: this(new OperandProperty(propertyName), new OperandValue(value), type)
		{
		}

		public BinaryOperator(string propertyName, object value)
			: this(propertyName, value, BinaryOperatorType.Equal)
		{
		}

		public CriteriaOperator LeftOperand { get; }

		public CriteriaOperator RightOperand { get; }

		public BinaryOperatorType OperatorType { get; }

		public override bool Fit(Func<string, object> getValue)
		{
			return (bool)Evaluate(getValue);
		}

		internal override object Evaluate(Func<string, object> getValue)
		{
			object left = LeftOperand.Evaluate(getValue);
			object right = RightOperand.Evaluate(getValue);
			if (OperatorType == BinaryOperatorType.Like)
			{
				return IsLike(left == null ? string.Empty : left.ToString(), right == null ? string.Empty : right.ToString());
			}
			int compare = Compare(left, right);
			switch (OperatorType)
			{
				case BinaryOperatorType.Equal:
					return compare == 0;
				case BinaryOperatorType.NotEqual:
					return compare != 0;
				case BinaryOperatorType.Greater:
					return compare > 0;
				case BinaryOperatorType.Less:
					return compare < 0;
				case BinaryOperatorType.LessOrEqual:
					return compare <= 0;
				default:
					return compare >= 0;
			}
		}

		internal static bool IsLike(string value, string pattern)
		{
			StringBuilder regex = new StringBuilder("^");
			for (int i = 0; i < pattern.Length; i++)
			{
				char c = pattern[i];
				if (c == '[')
				{
					int end = pattern.IndexOf(']', i + 1);
					if (end > i + 1 || (end == i + 1 && pattern.IndexOf(']', i + 2) == i + 2))
					{
						if (end == i + 1)
						{
							end = i + 2;
						}
						regex.Append(Regex.Escape(pattern.Substring(i + 1, end - i - 1)));
						i = end;
						continue;
					}
				}
				if (c == '%' || c == '*')
				{
					regex.Append(".*");
				}
				else if (c == '_')
				{
					regex.Append('.');
				}
				else
				{
					regex.Append(Regex.Escape(c.ToString()));
				}
			}
			regex.Append('$');
			return Regex.IsMatch(value, regex.ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline);
		}

		private static int Compare(object left, object right)
		{
			if (left == null && right == null)
			{
				return 0;
			}
			if (left == null)
			{
				return -1;
			}
			if (right == null)
			{
				return 1;
			}
			if (left is IConvertible && right is IConvertible && !(left is string) && !(right is string))
			{
				try
				{
					return Convert.ToDecimal(left, CultureInfo.InvariantCulture).CompareTo(Convert.ToDecimal(right, CultureInfo.InvariantCulture));
				}
				catch (Exception)
				{
				}
			}
			return string.Compare(left.ToString(), right.ToString(), StringComparison.OrdinalIgnoreCase);
		}

		public override string ToString()
		{
			string op;
			switch (OperatorType)
			{
				case BinaryOperatorType.Equal:
					op = "=";
					break;
				case BinaryOperatorType.NotEqual:
					op = "<>";
					break;
				case BinaryOperatorType.Greater:
					op = ">";
					break;
				case BinaryOperatorType.Less:
					op = "<";
					break;
				case BinaryOperatorType.LessOrEqual:
					op = "<=";
					break;
				case BinaryOperatorType.GreaterOrEqual:
					op = ">=";
					break;
				default:
					op = "Like";
					break;
			}
			return LeftOperand + " " + op + " " + RightOperand;
		}
	}

	public enum GroupOperatorType
	{
		And,
		Or
	}

	public class GroupOperator : CriteriaOperator
	{
		public GroupOperator(GroupOperatorType type, params CriteriaOperator[] operands)
		{
			OperatorType = type;
			Operands = new List<CriteriaOperator>(operands);
		}

		public GroupOperatorType OperatorType { get; }

		public List<CriteriaOperator> Operands { get; }

		public override bool Fit(Func<string, object> getValue)
		{
			return (bool)Evaluate(getValue);
		}

		internal override object Evaluate(Func<string, object> getValue)
		{
			foreach (CriteriaOperator operand in Operands)
			{
				bool fit = operand.Fit(getValue);
				if (OperatorType == GroupOperatorType.And && !fit)
				{
					return false;
				}
				if (OperatorType == GroupOperatorType.Or && fit)
				{
					return true;
				}
			}
			return OperatorType == GroupOperatorType.And;
		}

		public override string ToString()
		{
			List<string> parts = new List<string>();
			foreach (CriteriaOperator operand in Operands)
			{
				parts.Add(operand is GroupOperator ? "(" + operand + ")" : operand.ToString());
			}
			return string.Join(OperatorType == GroupOperatorType.And ? " And " : " Or ", parts);
		}
	}

	public class UnaryOperator : CriteriaOperator
	{
		public UnaryOperator(CriteriaOperator operand)
		{
			Operand = operand;
		}

		public CriteriaOperator Operand { get; }

		public override bool Fit(Func<string, object> getValue)
		{
			return !Operand.Fit(getValue);
		}

		internal override object Evaluate(Func<string, object> getValue)
		{
			return Fit(getValue);
		}

		public override string ToString()
		{
			return "Not (" + Operand + ")";
		}
	}
}

namespace DevExpress.Data.Filtering.Helpers
{
	internal class CriteriaParser
	{
		private readonly string m_text;
		private int m_position;

		public CriteriaParser(string text)
		{
			m_text = text;
		}

		public CriteriaOperator ParseExpression()
		{
			CriteriaOperator result = ParseOr();
			SkipWhite();
			if (m_position < m_text.Length)
			{
				throw new FormatException("Unexpected text at " + m_position + ": " + m_text.Substring(m_position));
			}
			return result;
		}

		private CriteriaOperator ParseOr()
		{
			CriteriaOperator left = ParseAnd();
			while (TryKeyword("Or"))
			{
				left = CriteriaOperator.Or(left, ParseAnd());
			}
			return left;
		}

		private CriteriaOperator ParseAnd()
		{
			CriteriaOperator left = ParseUnary();
			while (TryKeyword("And"))
			{
				left = CriteriaOperator.And(left, ParseUnary());
			}
			return left;
		}

		private CriteriaOperator ParseUnary()
		{
			if (TryKeyword("Not"))
			{
				return new UnaryOperator(ParseUnary());
			}
			return ParseComparison();
		}

		private CriteriaOperator ParseComparison()
		{
			CriteriaOperator left = ParsePrimary();
			SkipWhite();
			if (TryKeyword("Like"))
			{
				return new BinaryOperator(left, ParsePrimary(), BinaryOperatorType.Like);
			}
			string[] ops = { "<>", "!=", "<=", ">=", "==", "=", "<", ">" };
			foreach (string op in ops)
			{
				if (string.CompareOrdinal(m_text, m_position, op, 0, op.Length) == 0)
				{
					m_position += op.Length;
					CriteriaOperator right = ParsePrimary();
					switch (op)
					{
						case "<>":
						case "!=":
							return new BinaryOperator(left, right, BinaryOperatorType.NotEqual);
						case "<=":
							return new BinaryOperator(left, right, BinaryOperatorType.LessOrEqual);
						case ">=":
							return new BinaryOperator(left, right, BinaryOperatorType.GreaterOrEqual);
						case "<":
							return new BinaryOperator(left, right, BinaryOperatorType.Less);
						case ">":
							return new BinaryOperator(left, right, BinaryOperatorType.Greater);
						default:
							return new BinaryOperator(left, right, BinaryOperatorType.Equal);
					}
				}
			}
			return left;
		}

		private CriteriaOperator ParsePrimary()
		{
			SkipWhite();
			if (m_position >= m_text.Length)
			{
				throw new FormatException("Unexpected end of criteria");
			}
			char c = m_text[m_position];
			if (c == '(')
			{
				m_position++;
				CriteriaOperator inner = ParseOr();
				SkipWhite();
				Expect(')');
				return inner;
			}
			if (c == '[')
			{
				int end = m_text.IndexOf(']', m_position + 1);
				if (end < 0)
				{
					throw new FormatException("Missing ]");
				}
				string name = m_text.Substring(m_position + 1, end - m_position - 1);
				m_position = end + 1;
				return new OperandProperty(name);
			}
			if (c == '\'')
			{
				StringBuilder builder = new StringBuilder();
				m_position++;
				while (m_position < m_text.Length)
				{
					if (m_text[m_position] == '\'')
					{
						if (m_position + 1 < m_text.Length && m_text[m_position + 1] == '\'')
						{
							builder.Append('\'');
							m_position += 2;
							continue;
						}
						m_position++;
						return new OperandValue(builder.ToString());
					}
					builder.Append(m_text[m_position++]);
				}
				throw new FormatException("Missing closing quote");
			}
			int start = m_position;
			while (m_position < m_text.Length && (char.IsLetterOrDigit(m_text[m_position]) || m_text[m_position] == '.' || m_text[m_position] == '-' || m_text[m_position] == '_'))
			{
				m_position++;
			}
			string token = m_text.Substring(start, m_position - start);
			if (token.Length == 0)
			{
				throw new FormatException("Unexpected character " + c);
			}
			if (string.Equals(token, "null", StringComparison.OrdinalIgnoreCase))
			{
				return new OperandValue(null);
			}
			if (string.Equals(token, "true", StringComparison.OrdinalIgnoreCase))
			{
				return new OperandValue(true);
			}
			if (string.Equals(token, "false", StringComparison.OrdinalIgnoreCase))
			{
				return new OperandValue(false);
			}
			decimal number;
			if (decimal.TryParse(token, NumberStyles.Number, CultureInfo.InvariantCulture, out number))
			{
				return new OperandValue(number);
			}
			return new OperandProperty(token);
		}

		private bool TryKeyword(string keyword)
		{
			SkipWhite();
			if (m_position + keyword.Length <= m_text.Length && string.Compare(m_text, m_position, keyword, 0, keyword.Length, StringComparison.OrdinalIgnoreCase) == 0 && (m_position + keyword.Length == m_text.Length || !char.IsLetterOrDigit(m_text[m_position + keyword.Length])))
			{
				m_position += keyword.Length;
				return true;
			}
			return false;
		}

		private void Expect(char c)
		{
			if (m_position >= m_text.Length || m_text[m_position] != c)
			{
				throw new FormatException("Expected " + c);
			}
			m_position++;
		}

		private void SkipWhite()
		{
			while (m_position < m_text.Length && char.IsWhiteSpace(m_text[m_position]))
			{
				m_position++;
			}
		}
	}
}
