using System.Collections;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Collections
{
	public class PropertyChangedAwareObservableCollection<T> : LantariaObservableCollection<T>
	{
		public object SyncRoot => ((ICollection)this).SyncRoot;

		public PropertyChangedAwareObservableCollection()
		{
		}

		public PropertyChangedAwareObservableCollection(IEnumerable<T> collection)
			: base(collection)
		{
		}
	}
}
