// Stand-in for the JalraVik math library expression context and its variables (JalraVik.TExprContext).
using System;
using System.Collections;
using System.Collections.Generic;

namespace JalraVik
{
	public class TNamedVariable
	{
		public TNamedVariable(string varName)
		{
			VarName = varName;
			Value = new TValueRec();
		}

		public string VarName { get; }

		public TValueRec Value { get; set; }
	}

	public class TExprVariables : IEnumerable<TNamedVariable>
	{
		private readonly List<TNamedVariable> _items = new List<TNamedVariable>();

		public TNamedVariable Add(string name)
		{
			if (FindByName(name) != null)
			{
				throw new ArgumentException("Variable already defined: " + name, nameof(name));
			}

			var variable = new TNamedVariable(name);
			_items.Add(variable);
			return variable;
		}

		public TNamedVariable FindByName(string name)
		{
			return _items.Find(v => string.Equals(v.VarName, name, StringComparison.OrdinalIgnoreCase));
		}

		public IEnumerator<TNamedVariable> GetEnumerator()
		{
			return _items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public class TExprContext
	{
		public string Expression { get; set; }

		public TExprVariables Variables { get; } = new TExprVariables();
	}
}
