/*
 * Hands out file locks keyed by identifier, with one shared locker per identifier type, so every
 * caller that asks for the same identifier gets the same FilesLock object. A request for several
 * identifiers gets a CompositeFilesLock made of those per-identifier locks, cached by identifier
 * set. Locks are created on first request and kept until Dispose disposes and forgets them all.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hdf.Purging;

internal class HdfFilesLocker<TIdentifier>: IDisposable, IFilesLocker<TIdentifier>
{
	/// <summary>
	/// Lazy creation is guarded by a lock, so concurrent first calls share a single instance.
	/// </summary>
	public static HdfFilesLocker<TIdentifier> Instance
	{
		get
		{
			lock (HdfFilesLocker<TIdentifier>.m_instanceLock)
			{
				if (HdfFilesLocker<TIdentifier>.m_instance == null)
				{
					HdfFilesLocker<TIdentifier>.m_instance = new HdfFilesLocker<TIdentifier>();
				}
				return HdfFilesLocker<TIdentifier>.m_instance;
			}
		}
	}

	private HdfFilesLocker()
	{
	}

	public IFilesLock CreateLock(TIdentifier identifier)
	{
		FilesLock filesLock;
		lock (this.m_locksByIdentifier)
		{
			if (!this.m_locksByIdentifier.TryGetValue(identifier, out filesLock))
			{
				filesLock = new FilesLock();
				this.m_locksByIdentifier.Add(identifier, filesLock);
			}
		}
		return filesLock;
	}

	public IFilesLock CreateLock(IEnumerable<TIdentifier> identifiers)
	{
		// Zero identifiers also take the composite path and yield a composite with no locks;
		// identifiers is enumerated several times, so a lazy sequence is evaluated again each
		// time.
		bool flag = identifiers.Count<TIdentifier>() == 1;
		IFilesLock result;
		if (flag)
		{
			result = this.CreateLock(identifiers.First<TIdentifier>());
		}
		else
		{
			List<FilesLock> list = new List<FilesLock>(identifiers.Count<TIdentifier>());
			Tuple<IEnumerable<TIdentifier>, CompositeFilesLock> tuple;
			lock (this.m_locksByMultipleIdentifier)
			{
				// The caller's sequence is stored as the key and enumerated again on later
				// lookups. Example: CreateLock([a, b]) creates FilesLock entries for a and b, so a
				// later CreateLock(a) returns the lock already held by that composite.
				tuple = this.m_locksByMultipleIdentifier.FirstOrDefault((Tuple<IEnumerable<TIdentifier>, CompositeFilesLock> l) => l.Item1.ContentEquals(identifiers));
				if (tuple == null)
				{
					// The dictionary lock is taken here inside the list lock, and no path takes
					// the two locks in the reverse order.
					lock (this.m_locksByIdentifier)
					{
						foreach (TIdentifier identifier in identifiers)
						{
							FilesLock filesLock;
							if (!this.m_locksByIdentifier.TryGetValue(identifier, out filesLock))
							{
								filesLock = new FilesLock();
								this.m_locksByIdentifier.Add(identifier, filesLock);
							}
							list.Add(filesLock);
						}
					}
					CompositeFilesLock item = new CompositeFilesLock(list);
					tuple = new Tuple<IEnumerable<TIdentifier>, CompositeFilesLock>(identifiers, item);
					this.m_locksByMultipleIdentifier.Add(tuple);
				}
			}
			result = tuple.Item2;
		}
		return result;
	}

	/// <summary>
	/// Composites are disposed before the single locks they hold; the singleton itself stays, so
	/// later calls start with empty caches.
	/// </summary>
	public void Dispose()
	{
		lock (this.m_locksByMultipleIdentifier)
		{
			this.m_locksByMultipleIdentifier.ForEach(delegate(Tuple<IEnumerable<TIdentifier>, CompositeFilesLock> ml)
			{
				ml.Item2.Dispose();
			});
			this.m_locksByMultipleIdentifier.Clear();
		}
		lock (this.m_locksByIdentifier)
		{
			this.m_locksByIdentifier.ForEach(delegate(KeyValuePair<TIdentifier, FilesLock> l)
			{
				l.Value.Dispose();
			});
			this.m_locksByIdentifier.Clear();
		}
	}

	private static HdfFilesLocker<TIdentifier> m_instance;

	private static readonly object m_instanceLock = new object();

	private readonly Dictionary<TIdentifier, FilesLock> m_locksByIdentifier = new Dictionary<TIdentifier, FilesLock>();

	private readonly List<Tuple<IEnumerable<TIdentifier>, CompositeFilesLock>> m_locksByMultipleIdentifier = new List<Tuple<IEnumerable<TIdentifier>, CompositeFilesLock>>();
}
