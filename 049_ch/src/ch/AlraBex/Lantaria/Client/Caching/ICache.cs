namespace ch.AlraBex.Lantaria.Client.Caching
{
	public interface ICache<TKey, TValue>
	{
		TValue this[TKey key] { get; set; }

		long Capacity { get; set; }

		void Add(TKey key, TValue value);

		bool Contains(TKey key);

		bool TryGetValue(TKey key, out TValue value);

		bool Remove(TKey key);

		void Clear();
	}
}
