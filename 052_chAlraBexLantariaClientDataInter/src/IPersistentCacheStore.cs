/// <summary>
/// Declares contracts only, with no behavior of their own. IPersistentCacheStore describes a
/// disposable key-value store that is opened and closed explicitly and has a settable capacity. It
/// supports single and batch lookup and insertion, removal by key or by age, and counting.
/// IConfigurationCache joins an int-keyed cache of LantariaConfiguration with disposal and cache
/// cleaning, and adds typed entity lookups. IntegerPair is a plain pair of ints.
/// </summary>
internal interface IPersistentCacheStore<TKey, TValue> : System.IDisposable
{
	int Capacity
	{
		get;
		set;
	}

	void Open();

	void Close();

	bool IsOpen
	{
		get;
	}

	bool ContainsKey(TKey key);

	TValue GetValue(TKey key);

	bool TryGetValue(TKey key, out TValue value);

	System.Collections.Generic.ICollection<TValue> GetValue(System.Collections.Generic.ICollection<TKey> keys);

	void Add(TKey key, TValue value);

	void Add(System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<TKey, TValue>> keyValuePairs);

	void Clear();

	bool Remove(TKey key);

	int RemoveOldest(int count);

	/// <summary>
	/// The element count is a long, while Capacity is an int.
	/// </summary>
	long GetElementCount();
}

internal interface IConfigurationCache : ch.AlraBex.Lantaria.Client.DataInterfaces.CacheManagement.ICache<int, ch.AlraBex.Lantaria.Common.Configuration.LantariaConfiguration>, System.IDisposable, ch.AlraBex.Lantaria.Client.DataInterfaces.CacheManagement.ICacheCleaner
{
	ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.IDataInterfaceIdentifier DataInterfaceIdentifier
	{
		get;
	}

	/// <summary>
	/// Data entities are looked up by both an id and a revision.
	/// </summary>
	ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IDataEntity GetDataEntity(int id, int revision);

	ch.AlraBex.Lantaria.Common.Configuration.Items.Events.ILantariaEventEntity GetEventEntity(ch.AlraBex.Lantaria.Common.Configuration.Items.Events.ILantariaEventEntityIdentifier identifier);

	ch.AlraBex.Lantaria.Common.Configuration.Items.States.ILantariaStateEntity GetStateEntity(ch.AlraBex.Lantaria.Common.Configuration.Items.States.ILantariaStateEntityIdentifier identifier);

	ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter.IAnalysisParameterEntity GetAnalysisParameterEntity(ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter.AnalysisParameterEntityIdentifier identifier);
}

internal struct IntegerPair
{
	/// <summary>
	/// As struct fields, First and Second are both zero in a default IntegerPair.
	/// </summary>
	public int First;

	public int Second;
}
