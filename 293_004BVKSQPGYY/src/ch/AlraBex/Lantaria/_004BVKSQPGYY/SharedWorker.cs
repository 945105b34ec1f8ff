/*
 * Lazily builds one static SingleThreadWorker the first time the property is read, then hands back
 * that stored worker.
 */
using ch.AlraBex.Lantaria.Threading;
using System.Runtime.CompilerServices;

namespace ch.AlraBex.Lantaria._004BVKSQPGYY {
	internal class SharedWorker {
		
		private static SingleThreadWorker m_singleThreadWorker;
		
		internal static SingleThreadWorker SingleThreadWorker {
			get {
				// A null field means no access yet, so creation waits until the worker is first
				// needed.
				if ((m_singleThreadWorker == null)) {
					m_singleThreadWorker = new SingleThreadWorker(StringTable.Get(30410), 1000);
				}
				return m_singleThreadWorker;
			}
		}
	}
}
