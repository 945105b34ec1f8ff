/*
 * Wraps a List of QueryBatchDataReader instances for one item type. Lookups, changes and
 * enumeration are passed through to that list, and null readers are refused.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration.Items;

namespace ch.AlraBex.Lantaria.DataRepository
{
	internal class QueryBatchDataReaderCollection<A> : IEnumerable<QueryBatchDataReader<A>>
		where A : class, ILantariaItem
	{
		#region ctor

		public QueryBatchDataReaderCollection() => this.m_collection = new List<QueryBatchDataReader<A>> ();

		#endregion

		#region public properties/methods

		public QueryBatchDataReader<A> this[int index]
		{
			get
			{
				// Only the upper bound is checked here, turning an index at or past Count into
				// IndexOutOfRangeException.
				if(index >= this.m_collection.Count)
				{
					throw new IndexOutOfRangeException ();
				}

				return this.m_collection [index];
			}
		}

		public int Count { get {
				return this.m_collection.Count;
			} }

		/// <summary>
		/// Duplicates are allowed, so the same reader can be added more than once.
		/// </summary>
		public void Add(QueryBatchDataReader<A> reader)
		{
			if(reader == null)
			{
				throw new ArgumentNullException (nameof(reader));
			}

			this.m_collection.Add (reader);
		}

		/// <summary>
		/// Removes only the first matching entry, and returns false when the reader is not in the
		/// list.
		/// </summary>
		public bool Remove(QueryBatchDataReader<A> reader)
		{
			if(reader == null)
			{
				throw new ArgumentNullException (nameof(reader));
			}

			return this.m_collection.Remove (reader);
		}

		public bool Contains(QueryBatchDataReader<A> queryReader)
		{
			if(queryReader == null)
			{
				throw new ArgumentNullException (nameof(queryReader));
			}

			return this.m_collection.Contains (queryReader);
		}

		#endregion

		#region IEnumerable members

		/// <summary>
		/// Enumerates the live list, so adding or removing readers during enumeration makes the
		/// enumerator throw InvalidOperationException.
		/// </summary>
		public IEnumerator<QueryBatchDataReader<A>> GetEnumerator() => this.m_collection.GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => this.m_collection.GetEnumerator();

		#endregion

		#region private variables

		private readonly List<QueryBatchDataReader<A>> m_collection;

		#endregion

	} // class QueryBatchDataReaderCollection
} // namespace ch.AlraBex.Lantaria.DataRepository
