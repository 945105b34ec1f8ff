/*
 * Keeps at most Limit values, ordered by the time each was last added or refreshed, oldest first,
 * and drops the oldest once the limit is passed. Each key is a UniqueKeyForTime whose Guid breaks
 * ties between equal timestamps, so two values stamped at the same instant do not collide in the
 * SortedDictionary. Reads and writes lock on the list object.
 */
using ch.AlraBex.Lantaria;

namespace Lantaria.Discovery.Bonjour.MDns.Data;

public class FixedSizeSortedList<T>
{
    private readonly SortedDictionary<UniqueKeyForTime, T> m_currentElementList = new SortedDictionary<UniqueKeyForTime, T>();

    public FixedSizeSortedList(int limit)
    {
        Limit = limit;
    }


    public int Limit { get; set; }

    public IEnumerable<KeyValuePair<DateTime, T>> Elements
    {
        get
        {
            lock (this)
            {
                // Returns a copied list taken under the lock, so callers can enumerate it while
                // other threads add.
                return m_currentElementList.Select(e => new KeyValuePair<DateTime, T>(e.Key.ModificationDate, e.Value)).ToList();
            }
        }
    }

    public void AddOrRefresh(T obj)
    {
        lock (this)
        {
            // A value already present, found by Equals, is removed so that re-adding moves it to
            // the newest position instead of storing it twice.
            KeyValuePair<UniqueKeyForTime, T> toRemove = m_currentElementList.FirstOrDefault(e => e.Value.Equals(obj));

            if (!Equals(toRemove, default(KeyValuePair<UniqueKeyForTime, T>)))
            {
                m_currentElementList.Remove(toRemove.Key);
            }

            m_currentElementList
                .Add(new UniqueKeyForTime(LantariaEnvironment.Instance.Now), obj);

            // Trims from the oldest end. With Limit 3 holding A, B, C, adding D removes A.
            // Refreshing B instead moves it behind C and removes nothing.
            while (m_currentElementList.Count > Limit && RemoveLastElement())
                ;
        }
    }

    private bool RemoveLastElement()
    {
        // The first key in sorted order has the earliest time, so this drops the oldest value.
        KeyValuePair<UniqueKeyForTime, T> toRemove = m_currentElementList.First();

        if (!Equals(toRemove, default(KeyValuePair<UniqueKeyForTime, T>)))
        {
            m_currentElementList.Remove(toRemove.Key);

            return true;
        }

        return false;
    }
}

internal class UniqueKeyForTime : IComparable<UniqueKeyForTime>, IComparable
{
    public UniqueKeyForTime(DateTime modificationDate)
    {
        ModificationDate = modificationDate;
        Guid = Guid.NewGuid();
    }

    public DateTime ModificationDate { get; set; }
    public Guid Guid { get; set; }


    public int CompareTo(UniqueKeyForTime other)
    {
        int result = ModificationDate.CompareTo(other.ModificationDate);

        if (result == 0)
        {
            // On the same timestamp, the random Guid orders the two keys arbitrarily but
            // consistently and keeps them distinct.
            result = Guid.CompareTo(other.Guid);
        }

        return result;
    }

    public int CompareTo(object obj)
    {
        if (obj is UniqueKeyForTime)
        {
            return CompareTo((UniqueKeyForTime) obj);
        }

        // A key is reported as smaller than any object of another type.
        return -1;
    }
}
