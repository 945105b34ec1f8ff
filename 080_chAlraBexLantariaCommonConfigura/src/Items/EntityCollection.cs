using System;
using System.Collections;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items
{
	public abstract class EntityCollection<T> : IEnumerable<T>, IEnumerable where T : class, ILantariaEntity
	{
		private readonly IConfigurationNode _configurationNode;

		private readonly List<T> _entities = new List<T>();

		public T this[Guid definitionId]
		{
			get
			{
				foreach (T entity in _entities)
				{
					if (GetDefinitionId(entity).Equals(definitionId) && MatchConfigurationNode(entity, _configurationNode))
					{
						return entity;
					}
				}
				return null;
			}
		}

		protected EntityCollection(IConfigurationNode configurationNode)
		{
			if (configurationNode == null)
			{
				throw new ArgumentNullException("configurationNode");
			}
			_configurationNode = configurationNode;
		}

		protected abstract Guid GetDefinitionId(T entity);

		protected abstract bool MatchConfigurationNode(T entity, IConfigurationNode configurationNode);

		public void Add(T entity)
		{
			if (entity == null)
			{
				throw new ArgumentNullException("entity");
			}
			Guid definitionId = GetDefinitionId(entity);
			if (_entities.Exists(e => GetDefinitionId(e).Equals(definitionId)))
			{
				throw new ArgumentException("entity");
			}
			_entities.Add(entity);
		}

		public void Clear()
		{
			_entities.Clear();
		}

		public IEnumerator<T> GetEnumerator()
		{
			return _entities.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
