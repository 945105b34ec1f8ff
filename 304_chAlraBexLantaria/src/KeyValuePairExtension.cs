using System.Collections.Generic;

namespace ch.AlraBex.Lantaria
{
	public static class KeyValuePairExtension
	{
		public static void Deconstruct<TKey, TValue>(this KeyValuePair<TKey, TValue> pair, out TKey key, out TValue value)
		{
			key = pair.Key;
			value = pair.Value;
		}
	}
}
