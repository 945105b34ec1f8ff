using System.Collections;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public class QueryBatch : IEnumerable<Query>
	{
		private readonly List<Query> _queries = new List<Query>();

		public int Count => _queries.Count;

		public Query this[int index] => _queries[index];

		public void AddQuery(Query query)
		{
			if (query == null)
			{
				throw new ArgumentNullException(nameof(query));
			}
			_queries.Add(query);
		}

		public IEnumerator<Query> GetEnumerator()
		{
			return _queries.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
