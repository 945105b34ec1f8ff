namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public abstract class FilterWrapper<TFilter, TIdentifier, TEntity> where TFilter : class where TEntity : class
	{
		private readonly Func<TIdentifier, TEntity> _getEntity;

		private TEntity[] _entities;

		public TFilter Filter { get; }

		public abstract IEnumerable<TIdentifier> EntityIdentifiers { get; }

		public IEnumerable<TEntity> Entities
		{
			get
			{
				if (_entities == null)
				{
					_entities = EntityIdentifiers.Select(_getEntity).Where(e => e != null).ToArray();
				}
				return _entities;
			}
		}

		protected FilterWrapper(TFilter filter, Func<TIdentifier, TEntity> getEntity)
		{
			if (filter == null)
			{
				throw new ArgumentNullException(nameof(filter));
			}
			if (getEntity == null)
			{
				throw new ArgumentNullException(nameof(getEntity));
			}
			Filter = filter;
			_getEntity = getEntity;
		}

		public TEntity GetEntity(TIdentifier identifier)
		{
			return _getEntity(identifier);
		}
	}
}
