/*
 * A dictionary keyed by definition that callers can fill only through Add(entity), which takes the
 * key from the entity's own Definition. Reads, enumeration, Contains and CopyTo pass straight to
 * the inner Dictionary. The indexer setter and the interface Add, Remove and Clear throw
 * NotSupportedException, and IsReadOnly reports true through the interface. A second entity with
 * an equal definition cannot be stored, because the inner Add throws on a duplicate key.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter
{
	public class AnalysisParameterEntityCollection : IDictionary<AnalysisParameterDefinition, IAnalysisParameterEntity>, ICollection<KeyValuePair<AnalysisParameterDefinition, IAnalysisParameterEntity>>, IEnumerable<KeyValuePair<AnalysisParameterDefinition, IAnalysisParameterEntity>>, IEnumerable
	{
		private readonly Dictionary<AnalysisParameterDefinition, IAnalysisParameterEntity> m_dictionary;

		public ICollection<AnalysisParameterDefinition> Keys => m_dictionary.Keys;

		public ICollection<IAnalysisParameterEntity> Values => m_dictionary.Values;

		public IAnalysisParameterEntity this[AnalysisParameterDefinition key]
		{
			get
			{
				// An unknown definition throws KeyNotFoundException, as Dictionary does, so
				// TryGetValue is the way to probe for a key.
				return m_dictionary[key];
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		public int Count => m_dictionary.Count;

		/// <summary>
		/// Reports true through the interface even though Add(entity) can still grow the collection
		/// when it is used through the class type.
		/// </summary>
		bool ICollection<KeyValuePair<AnalysisParameterDefinition, IAnalysisParameterEntity>>.IsReadOnly => true;

		public AnalysisParameterEntityCollection()
		{
			m_dictionary = new Dictionary<AnalysisParameterDefinition, IAnalysisParameterEntity>();
		}

		public bool ContainsKey(AnalysisParameterDefinition key)
		{
			return m_dictionary.ContainsKey(key);
		}

		public bool TryGetValue(AnalysisParameterDefinition key, out IAnalysisParameterEntity value)
		{
			return m_dictionary.TryGetValue(key, out value);
		}

		/// <summary>
		/// A null entity fails when its Definition is read. A definition already present makes
		/// Dictionary.Add throw ArgumentException.
		/// </summary>
		public void Add(IAnalysisParameterEntity entity)
		{
			m_dictionary.Add(entity.Definition, entity);
		}

		/// <summary>
		/// Blocked so that every insert goes through Add(entity), which keeps each key equal to its
		/// entity's Definition.
		/// </summary>
		void IDictionary<AnalysisParameterDefinition, IAnalysisParameterEntity>.Add(AnalysisParameterDefinition key, IAnalysisParameterEntity value)
		{
			throw new NotSupportedException();
		}

		bool IDictionary<AnalysisParameterDefinition, IAnalysisParameterEntity>.Remove(AnalysisParameterDefinition key)
		{
			throw new NotSupportedException();
		}

		void ICollection<KeyValuePair<AnalysisParameterDefinition, IAnalysisParameterEntity>>.Add(KeyValuePair<AnalysisParameterDefinition, IAnalysisParameterEntity> item)
		{
			throw new NotSupportedException();
		}

		void ICollection<KeyValuePair<AnalysisParameterDefinition, IAnalysisParameterEntity>>.Clear()
		{
			throw new NotSupportedException();
		}

		bool ICollection<KeyValuePair<AnalysisParameterDefinition, IAnalysisParameterEntity>>.Contains(KeyValuePair<AnalysisParameterDefinition, IAnalysisParameterEntity> item)
		{
			// Matches only when both the key and the value are equal under their default equality.
			return ((ICollection<KeyValuePair<AnalysisParameterDefinition, IAnalysisParameterEntity>>)m_dictionary).Contains(item);
		}

		void ICollection<KeyValuePair<AnalysisParameterDefinition, IAnalysisParameterEntity>>.CopyTo(KeyValuePair<AnalysisParameterDefinition, IAnalysisParameterEntity>[] array, int arrayIndex)
		{
			((ICollection<KeyValuePair<AnalysisParameterDefinition, IAnalysisParameterEntity>>)m_dictionary).CopyTo(array, arrayIndex);
		}

		bool ICollection<KeyValuePair<AnalysisParameterDefinition, IAnalysisParameterEntity>>.Remove(KeyValuePair<AnalysisParameterDefinition, IAnalysisParameterEntity> item)
		{
			throw new NotSupportedException();
		}

		IEnumerator<KeyValuePair<AnalysisParameterDefinition, IAnalysisParameterEntity>> IEnumerable<KeyValuePair<AnalysisParameterDefinition, IAnalysisParameterEntity>>.GetEnumerator()
		{
			return m_dictionary.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return m_dictionary.GetEnumerator();
		}
	}
}
