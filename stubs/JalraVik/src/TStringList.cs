// Stand-in for the JalraVik math library string list (JalraVik.TStringList).
using System.Collections.Generic;

namespace JalraVik
{
	public partial class TStringList
	{
		private readonly List<string> _strings = new List<string>();

		public int Count => _strings.Count;

		public List<string> Strings => _strings;

		public int Add(string value)
		{
			_strings.Add(value);
			return _strings.Count - 1;
		}
	}
}
