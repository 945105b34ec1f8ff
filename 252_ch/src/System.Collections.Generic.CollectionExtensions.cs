namespace System.Collections.Generic
{
	internal static class CollectionExtensions
	{
		public static TValue GetValueOrDefault<TKey, TValue>(this IReadOnlyDictionary<TKey, TValue> dictionary, TKey key)
		{
			if (dictionary == null)
			{
				throw new ArgumentNullException(nameof(dictionary));
			}
			return dictionary.TryGetValue(key, out TValue value) ? value : default(TValue);
		}
	}
}
