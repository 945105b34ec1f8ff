// Stand-in for the JalraVik math library expression context and its variables (JalraVik.TExprContext).
using System;
using System.Collections.Generic;

namespace JalraVik
{
	public class TExprVariable
	{
		public TExprVariable(string name)
		{
			Name = name;
			Value = new TValueRec();
		}

		public string Name { get; }

		public TValueRec Value { get; set; }
	}

	public class TExprVariables
	{
		private readonly List<TExprVariable> _items = new List<TExprVariable>();

		public TExprVariable Add(string name)
		{
			if (FindByName(name) != null)
			{
				throw new ArgumentException("Variable already defined: " + name, nameof(name));
			}

			var variable = new TExprVariable(name);
			_items.Add(variable);
			return variable;
		}

		public TExprVariable FindByName(string name)
		{
			return _items.Find(v => string.Equals(v.Name, name, StringComparison.OrdinalIgnoreCase));
		}
	}

	public class TExprContext
	{
		public string Expression { get; set; }

		public TExprVariables Variables { get; } = new TExprVariables();
	}
}
