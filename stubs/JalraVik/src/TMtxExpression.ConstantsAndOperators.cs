// Stand-in for the JalraVik math library: the constant and operator lists of the expression evaluator, indexed access to a string list, and the library's vector exception
using System;

namespace JalraVik
{
	public partial class TMtxExpression
	{
		private static readonly string[][] Constants =
		{
			new[] { "pi", "3.14159..." },
			new[] { "true", "1" },
			new[] { "false", "0" }
		};

		private static readonly string[][] Operators =
		{
			new[] { "+", "Addition" },
			new[] { "-", "Subtraction or negation" },
			new[] { "*", "Multiplication" },
			new[] { "/", "Division" },
			new[] { "^", "Power" },
			new[] { "<", "Less than" },
			new[] { "<=", "Less than or equal" },
			new[] { ">", "Greater than" },
			new[] { ">=", "Greater than or equal" },
			new[] { "==", "Equal" },
			new[] { "!=", "Not equal" },
			new[] { "and", "Logical and" },
			new[] { "or", "Logical or" },
			new[] { "not", "Logical not" }
		};

		public void GetConstList(TStringList constants, TStringList descriptions)
		{
			foreach (string[] constant in Constants)
			{
				constants.Add(constant[0]);
				descriptions.Add(constant[1]);
			}
		}

		public void GetOperList(TStringList operators, TStringList descriptions)
		{
			foreach (string[] op in Operators)
			{
				operators.Add(op[0]);
				descriptions.Add(op[1]);
			}
		}
	}

	public partial class TStringList
	{
		public string get_Strings(int index)
		{
			return _strings[index];
		}
	}

	public class EMtxVecException : Exception
	{
		public EMtxVecException(string message)
			: base(message)
		{
		}
	}
}
