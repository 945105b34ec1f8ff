// Stands in for the Rebex licence key list: keeps the keys it is given, checks none.
using System.Collections.Generic;

namespace Rebex.Licensing
{
	public static class Keys
	{
		private static readonly List<string> _keys = new List<string>();

		public static void Add(string key)
		{
			lock (_keys)
			{
				_keys.Add(key);
			}
		}
	}
}
