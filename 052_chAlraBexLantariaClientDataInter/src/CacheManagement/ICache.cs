using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.CacheManagement
{
	public interface ICache<TKeyType, TData>
	{
		bool Enabled { get; set; }

		bool ContainsKey(TKeyType key);

		TData GetValue(TKeyType key);

		bool TryGetValue(TKeyType key, out TData value);

		ICollection<TData> GetValue(ICollection<TKeyType> keys);

		void Add(TKeyType key, TData value);

		void Add(List<KeyValuePair<TKeyType, TData>> keyValuePairs);

		void Clear();

		bool Remove(TKeyType key);

		long GetElementCount();
	}
}
