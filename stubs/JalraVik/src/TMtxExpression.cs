// Stand-in for the JalraVik math library expression evaluator (JalraVik.TMtxExpression).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Numerics;

namespace JalraVik
{
	public partial class TMtxExpression
	{
		private static readonly string[][] Functions =
		{
			new[] { "abs", "Absolute value or magnitude" },
			new[] { "arg", "Phase angle of a complex number in radians" },
			new[] { "real", "Real part of a complex number" },
			new[] { "imag", "Imaginary part of a complex number" },
			new[] { "sqrt", "Square root" },
			new[] { "exp", "Exponential function" },
			new[] { "ln", "Natural logarithm" },
			new[] { "log10", "Base 10 logarithm" },
			new[] { "sin", "Sine" },
			new[] { "cos", "Cosine" },
			new[] { "tan", "Tangent" },
			new[] { "min", "Smaller of two values" },
			new[] { "max", "Larger of two values" }
		};

		private readonly Dictionary<string, Tuple<Action<TExprRec>, int>> _userFunctions = new Dictionary<string, Tuple<Action<TExprRec>, int>>(StringComparer.OrdinalIgnoreCase);

		private TExprContext _context;

		private Func<TValueRec> _compiled;

		private string _text;

		private int _pos;

		public void LoadContext(TExprContext context)
		{
			_context = context;
			_compiled = null;
		}

		public void DefineFunction(string name, Action<TExprRec> function, int argCount)
		{
			_userFunctions[name] = Tuple.Create(function, argCount);
		}

		public void Compile()
		{
			if (_context == null || string.IsNullOrWhiteSpace(_context.Expression))
			{
				throw new EMtxParseError("Empty expression");
			}

			_text = _context.Expression;
			_pos = 0;
			Func<TValueRec> result = ParseOr();
			SkipBlanks();
			if (_pos < _text.Length)
			{
				throw new EMtxParseError("Unexpected character at position " + (_pos + 1));
			}

			_compiled = result;
		}

		public TValueRec EvaluateCompiled()
		{
			if (_compiled == null)
			{
				throw new InvalidOperationException("Expression is not compiled");
			}

			return _compiled();
		}

		public void ClearAll()
		{
			_compiled = null;
			_context = null;
			_text = null;
		}

		public void GetFuncList(TStringList functions, TStringList descriptions, bool sorted)
		{
			var list = new List<string[]>(Functions);
			if (sorted)
			{
				list.Sort((a, b) => string.CompareOrdinal(a[0], b[0]));
			}

			foreach (string[] function in list)
			{
				functions.Add(function[0]);
				descriptions.Add(function[1]);
			}
		}

		private void SkipBlanks()
		{
			while (_pos < _text.Length && char.IsWhiteSpace(_text[_pos]))
			{
				_pos++;
			}
		}

		private bool Accept(string token)
		{
			SkipBlanks();
			if (string.Compare(_text, _pos, token, 0, token.Length, StringComparison.OrdinalIgnoreCase) != 0)
			{
				return false;
			}

			if (char.IsLetter(token[0]) && _pos + token.Length < _text.Length && IsNameChar(_text[_pos + token.Length]))
			{
				return false;
			}

			_pos += token.Length;
			return true;
		}

		private void Expect(string token)
		{
			if (!Accept(token))
			{
				throw new EMtxParseError("'" + token + "' expected at position " + (_pos + 1));
			}
		}

		private static bool IsNameChar(char c)
		{
			return char.IsLetterOrDigit(c) || c == '_';
		}

		private Func<TValueRec> ParseOr()
		{
			Func<TValueRec> left = ParseAnd();
			while (Accept("or") || Accept("||"))
			{
				Func<TValueRec> l = left, r = ParseAnd();
				left = () => Bool(l().BoolValue | r().BoolValue);
			}

			return left;
		}

		private Func<TValueRec> ParseAnd()
		{
			Func<TValueRec> left = ParseNot();
			while (Accept("and") || Accept("&&"))
			{
				Func<TValueRec> l = left, r = ParseNot();
				left = () => Bool(l().BoolValue & r().BoolValue);
			}

			return left;
		}

		private Func<TValueRec> ParseNot()
		{
			if (Accept("not") || (!LooksAt("!=") && Accept("!")))
			{
				Func<TValueRec> operand = ParseNot();
				return () => Bool(!operand().BoolValue);
			}

			return ParseComparison();
		}

		private bool LooksAt(string token)
		{
			SkipBlanks();
			return string.CompareOrdinal(_text, _pos, token, 0, token.Length) == 0;
		}

		private Func<TValueRec> ParseComparison()
		{
			Func<TValueRec> l = ParseAdditive();
			string[] operators = { "<=", ">=", "<>", "!=", "==", "<", ">", "=" };
			foreach (string op in operators)
			{
				if (Accept(op))
				{
					Func<TValueRec> r = ParseAdditive();
					switch (op)
					{
						case "<=":
							return () => Bool(l().DoubleValue <= r().DoubleValue);
						case ">=":
							return () => Bool(l().DoubleValue >= r().DoubleValue);
						case "<":
							return () => Bool(l().DoubleValue < r().DoubleValue);
						case ">":
							return () => Bool(l().DoubleValue > r().DoubleValue);
						case "<>":
						case "!=":
							return () => Bool(!AreEqual(l(), r()));
						default:
							return () => Bool(AreEqual(l(), r()));
					}
				}
			}

			return l;
		}

		private Func<TValueRec> ParseAdditive()
		{
			Func<TValueRec> left = ParseMultiplicative();
			while (true)
			{
				if (Accept("+"))
				{
					Func<TValueRec> l = left, r = ParseMultiplicative();
					left = () => Arithmetic(l(), r(), (a, b) => a + b);
				}
				else if (Accept("-"))
				{
					Func<TValueRec> l = left, r = ParseMultiplicative();
					left = () => Arithmetic(l(), r(), (a, b) => a - b);
				}
				else
				{
					return left;
				}
			}
		}

		private Func<TValueRec> ParseMultiplicative()
		{
			Func<TValueRec> left = ParseUnary();
			while (true)
			{
				if (Accept("*"))
				{
					Func<TValueRec> l = left, r = ParseUnary();
					left = () => Arithmetic(l(), r(), (a, b) => a * b);
				}
				else if (Accept("/"))
				{
					Func<TValueRec> l = left, r = ParseUnary();
					left = () => Arithmetic(l(), r(), (a, b) => a / b);
				}
				else
				{
					return left;
				}
			}
		}

		private Func<TValueRec> ParseUnary()
		{
			if (Accept("-"))
			{
				Func<TValueRec> operand = ParseUnary();
				return () => Arithmetic(Number(0), operand(), (a, b) => a - b);
			}

			if (Accept("+"))
			{
				return ParseUnary();
			}

			return ParsePower();
		}

		private Func<TValueRec> ParsePower()
		{
			Func<TValueRec> left = ParsePostfix();
			if (Accept("^"))
			{
				Func<TValueRec> l = left, r = ParseUnary();
				return () => Arithmetic(l(), r(), Complex.Pow);
			}

			return left;
		}

		private Func<TValueRec> ParsePostfix()
		{
			Func<TValueRec> value = ParsePrimary();
			while (Accept("["))
			{
				Func<TValueRec> vector = value, index = ParseOr();
				Expect("]");
				value = () => Index(vector(), index());
			}

			return value;
		}

		private Func<TValueRec> ParsePrimary()
		{
			SkipBlanks();
			if (_pos >= _text.Length)
			{
				throw new EMtxParseError("Unexpected end of expression");
			}

			char c = _text[_pos];
			if (char.IsDigit(c) || c == '.')
			{
				int start = _pos;
				while (_pos < _text.Length && (char.IsDigit(_text[_pos]) || _text[_pos] == '.'))
				{
					_pos++;
				}

				if (_pos < _text.Length && (_text[_pos] == 'e' || _text[_pos] == 'E'))
				{
					int mark = _pos++;
					if (_pos < _text.Length && (_text[_pos] == '+' || _text[_pos] == '-'))
					{
						_pos++;
					}

					if (_pos < _text.Length && char.IsDigit(_text[_pos]))
					{
						while (_pos < _text.Length && char.IsDigit(_text[_pos]))
						{
							_pos++;
						}
					}
					else
					{
						_pos = mark;
					}
				}

				if (!double.TryParse(_text.Substring(start, _pos - start), NumberStyles.Float, CultureInfo.InvariantCulture, out double number))
				{
					throw new EMtxParseError("Invalid number at position " + (start + 1));
				}

				return () => Number(number);
			}

			if (c == '\'' || c == '"')
			{
				int end = _text.IndexOf(c, _pos + 1);
				if (end < 0)
				{
					throw new EMtxParseError("Unterminated string at position " + (_pos + 1));
				}

				string literal = _text.Substring(_pos + 1, end - _pos - 1);
				_pos = end + 1;
				return () => new TValueRec { StringValue = literal };
			}

			if (Accept("("))
			{
				Func<TValueRec> inner = ParseOr();
				Expect(")");
				return inner;
			}

			if (char.IsLetter(c) || c == '_')
			{
				int start = _pos;
				while (_pos < _text.Length && IsNameChar(_text[_pos]))
				{
					_pos++;
				}

				string name = _text.Substring(start, _pos - start);
				if (Accept("("))
				{
					var arguments = new List<Func<TValueRec>>();
					if (!Accept(")"))
					{
						do
						{
							arguments.Add(ParseOr());
						}
						while (Accept(","));
						Expect(")");
					}

					return CompileFunction(name, arguments);
				}

				TNamedVariable variable = _context.Variables.FindByName(name);
				if (variable != null)
				{
					return () => variable.Value;
				}

				switch (name.ToLowerInvariant())
				{
					case "true":
						return () => Bool(true);
					case "false":
						return () => Bool(false);
					case "pi":
						return () => Number(Math.PI);
				}

				throw new EMtxParseError("Undefined variable: " + name);
			}

			throw new EMtxParseError("Unexpected character at position " + (_pos + 1));
		}

		private Func<TValueRec> CompileFunction(string name, List<Func<TValueRec>> arguments)
		{
			if (_userFunctions.TryGetValue(name, out Tuple<Action<TExprRec>, int> userFunction))
			{
				if (arguments.Count != userFunction.Item2)
				{
					throw new EMtxParseError("Wrong number of arguments for " + name);
				}

				return () =>
				{
					var call = new TExprRec(arguments.Select(a => a()).ToArray());
					userFunction.Item1(call);
					return call.Res;
				};
			}

			string lower = name.ToLowerInvariant();
			int expected = lower == "min" || lower == "max" ? 2 : 1;
			if (Array.FindIndex(Functions, f => f[0] == lower) < 0)
			{
				throw new EMtxParseError("Undefined function: " + name);
			}

			if (arguments.Count != expected)
			{
				throw new EMtxParseError("Wrong number of arguments for " + name);
			}

			Func<TValueRec> a = arguments[0];
			switch (lower)
			{
				case "abs":
					return () => Number(ToComplex(a()).Magnitude);
				case "arg":
					return () => Number(ToComplex(a()).Phase);
				case "real":
					return () => Number(ToComplex(a()).Real);
				case "imag":
					return () => Number(ToComplex(a()).Imaginary);
				case "sqrt":
					return () => Apply(a(), Complex.Sqrt, Math.Sqrt, x => x >= 0);
				case "exp":
					return () => Apply(a(), Complex.Exp, Math.Exp, x => true);
				case "ln":
					return () => Apply(a(), Complex.Log, Math.Log, x => x > 0);
				case "log10":
					return () => Apply(a(), Complex.Log10, Math.Log10, x => x > 0);
				case "sin":
					return () => Apply(a(), Complex.Sin, Math.Sin, x => true);
				case "cos":
					return () => Apply(a(), Complex.Cos, Math.Cos, x => true);
				case "tan":
					return () => Apply(a(), Complex.Tan, Math.Tan, x => true);
				case "min":
					return () => Number(Math.Min(a().DoubleValue, arguments[1]().DoubleValue));
				default:
					return () => Number(Math.Max(a().DoubleValue, arguments[1]().DoubleValue));
			}
		}

		private static TValueRec Apply(TValueRec value, Func<Complex, Complex> complexFunction, Func<double, double> realFunction, Func<double, bool> realDomain)
		{
			if (value.ValueType != TValueType.mvComplex && realDomain(value.DoubleValue))
			{
				return Number(realFunction(value.DoubleValue));
			}

			return FromComplex(complexFunction(ToComplex(value)));
		}

		private static TValueRec Index(TValueRec vector, TValueRec index)
		{
			if (vector.ValueType != TValueType.mvVector)
			{
				throw new InvalidOperationException("Value is not a vector");
			}

			int i = (int)Math.Round(index.DoubleValue);
			TVec vec = vector.VectorValue;
			if (i < 0 || i >= vec.Length)
			{
				throw new IndexOutOfRangeException("Vector index out of range: " + i);
			}

			return vec.Complex ? FromComplex(vec.CValues[i]) : Number(vec.Values[i]);
		}

		private static bool AreEqual(TValueRec left, TValueRec right)
		{
			if (left.ValueType == TValueType.mvBool && right.ValueType == TValueType.mvBool)
			{
				return left.BoolValue == right.BoolValue;
			}

			if (left.ValueType == TValueType.mvString || right.ValueType == TValueType.mvString)
			{
				return left.ValueType == right.ValueType && string.Equals(left.StringValue, right.StringValue, StringComparison.Ordinal);
			}

			return ToComplex(left) == ToComplex(right);
		}

		private static TValueRec Arithmetic(TValueRec left, TValueRec right, Func<Complex, Complex, Complex> operation)
		{
			Complex result = operation(ToComplex(left), ToComplex(right));
			if (left.ValueType != TValueType.mvComplex && right.ValueType != TValueType.mvComplex && result.Imaginary == 0)
			{
				return Number(result.Real);
			}

			return FromComplex(result);
		}

		private static Complex ToComplex(TValueRec value)
		{
			TCplx complex = value.ComplexValue;
			return new Complex(complex.Re, complex.Im);
		}

		private static TValueRec FromComplex(Complex value)
		{
			return new TValueRec { ComplexValue = new TCplx { Re = value.Real, Im = value.Imaginary } };
		}

		private static TValueRec Number(double value)
		{
			return new TValueRec { DoubleValue = value };
		}

		private static TValueRec Bool(bool value)
		{
			return new TValueRec { BoolValue = value };
		}
	}
}
