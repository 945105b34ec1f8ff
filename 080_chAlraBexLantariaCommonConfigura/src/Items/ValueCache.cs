/*
 * Keeps a time-ordered window of double samples and answers lookups at arbitrary times, either
 * exactly, from the nearest neighbour, or by interpolating between the two samples that bracket
 * the time. The SortedList keeps Keys and Values parallel and ascending, which the index-based
 * scans rely on. Each insert first evicts entries older than the new timestamp minus the cache
 * duration, and that duration can only grow. Range queries resolve both ends through
 * TryGetCachedValue and then collect the stored samples strictly between them.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items;

public class ValueCache
{
    #region Fields
    /// <summary>
    /// The retention window is not readonly because AdaptCacheDurationIfNeeded may widen it, though
    /// never narrow it.
    /// </summary>
    private TimeSpan _cacheDuration;
    private readonly SortedList<DateTime, double> _cache = new SortedList<DateTime, double>();
    #endregion Fields

    #region Constructors
    public ValueCache(TimeSpan cacheDuration)
    {
        this._cacheDuration = cacheDuration;
    }
    #endregion Constructors

    #region Methods
    public void CacheValue(DateTime timestamp, double value)
    {
        // A timestamp that is already present is ignored, so the first value stored for a time is
        // kept and never overwritten.
        if (_cache.Count == 0 || (!_cache.ContainsKey(timestamp)))
        {
            // Eviction is measured from the timestamp being added, not from the newest entry.
            // Example: with a 10 s duration, adding 12:00:30 drops everything before 12:00:20.
            CleanCache(timestamp);
            _cache.Add(timestamp, value);
        }
    }

    // Ensure that the cache duration is at least as long as the given duration.
    public void AdaptCacheDurationIfNeeded(TimeSpan cacheDuration)
    {
        if (this._cacheDuration < cacheDuration)
        {
            this._cacheDuration = cacheDuration;
        }
    }

    public bool TryGetCachedValue(DateTime timestamp, ValueCacheGetMode mode, TimeSpan maxDistance, out double value)
    {
        // Delegates to the full overload and drops the timestamp that the value belongs to.
        var res = TryGetCachedValue(timestamp, mode, maxDistance, out DateTime tsVal, out double valueVal);
        value = valueVal;
        return res;
    }

    public bool TryGetCachedValue(DateTime timestamp, ValueCacheGetMode mode, TimeSpan maxDistance, out DateTime valueTimestamp, out double value)
    {
        valueTimestamp = timestamp;

        // An exact key match wins in every mode; only a miss in a mode other than Exact falls
        // through to the neighbour search.
        bool found = _cache.TryGetValue(timestamp, out double foundValue);
        if (!found && mode != ValueCacheGetMode.Exact)
        {
            if (TryFindNearestValues(timestamp, out DateTime timestamp1, out DateTime timestamp2, out double value1, out double value2))
            {
                long diff1 = Math.Abs(timestamp1.Ticks - timestamp.Ticks);
                long diff2 = Math.Abs(timestamp.Ticks - timestamp2.Ticks);

                // Both bracketing samples must lie within maxDistance of the query, not just the
                // closer one. Example: with samples at 0 s and 10 s, a query at 3 s and a
                // maxDistance of 5 s, the distances are 3 s and 7 s, so nothing is found even in
                // Nearest mode.
                if (diff1 <= maxDistance.Ticks && diff2 <= maxDistance.Ticks)
                {
                    switch (mode)
                    {
                        case ValueCacheGetMode.Nearest:
                            {
                                // Ties go to the later sample because the test is strictly
                                // less-than.
                                foundValue = diff1 < diff2 ? value1 : value2;
                                valueTimestamp = diff1 < diff2 ? timestamp1 : timestamp2;
                                found = true;
                            }
                            break;

                        case ValueCacheGetMode.Interpolated:
                            {
                                // The query and both neighbours pass through
                                // LantariaMath.RoundToNearestInterval with
                                // Constants.MinTimeResolution and are divided by that interval, so
                                // interpolation and the returned timestamp work in whole steps of
                                // that resolution.
                                long milliseconds = LantariaMath.RoundToNearestInterval(timestamp.Ticks, Constants.MinTimeResolution.Ticks) / Constants.MinTimeResolution.Ticks;
                                long timestamp1Nearest = LantariaMath.RoundToNearestInterval(timestamp1.Ticks, Constants.MinTimeResolution.Ticks) / Constants.MinTimeResolution.Ticks;
                                long timestamp2Nearest = LantariaMath.RoundToNearestInterval(timestamp2.Ticks, Constants.MinTimeResolution.Ticks) / Constants.MinTimeResolution.Ticks;
                                foundValue = LantariaMath.Interpolate(milliseconds, timestamp1Nearest, timestamp2Nearest, value1, value2);
                                // set the interpolated timestamp
                                valueTimestamp = new DateTime(milliseconds * Constants.MinTimeResolution.Ticks);
                                found = true;
                            }
                            break;

                        default:
                            // Exact never reaches this switch, so only a mode value outside the
                            // handled ones throws here.
                            throw new NotSupportedException();
                    }
                }
            }
        }

        // On a miss the value is NaN and the timestamp is reset to default(DateTime), replacing
        // the query time assigned at the start.
        value = found ? foundValue : double.NaN;
        valueTimestamp = found ? valueTimestamp : default;

        return found;
    }

    /// <summary>
    /// With the defaults, which are Exact mode and a zero maxDistance, both ends must be stored
    /// keys.
    /// </summary>
    public List<double> GetValuesForTimeRange(DateTime from, DateTime to, ValueCacheGetMode mode = ValueCacheGetMode.Exact, TimeSpan maxDistance = default)
    {
        List<double> values = new List<double>();
        var timestamps = this._cache.Keys;
        var availableValues = this._cache.Values;

        // If either end cannot be resolved, the whole range yields an empty list rather than a
        // partial one.
        if (!this.TryGetCachedValue(from, mode, maxDistance, out DateTime fromTimestamp, out double fromValue))
        {
            return new List<double>();
        }
        if (!this.TryGetCachedValue(to, mode, maxDistance, out DateTime toTimestamp, out double toValue))
        {
            return new List<double>();
        }

        // The result is the from-value, then the stored samples strictly between the resolved
        // timestamps in ascending order, then the to-value. Example: with samples at 1, 2, 3 and 4
        // s and an exact range from 1 to 4, the list is v1, v2, v3, v4; if from and to resolve to
        // the same time, that value appears twice.
        values.Add(fromValue);

        for (int i = 0; i < timestamps.Count; i++)
        {
            DateTime timestamp = timestamps[i];
            if (fromTimestamp < timestamp && timestamp < toTimestamp)
            {
                values.Add(availableValues[i]);
            }
            else if (timestamp >= toTimestamp)
            {
                // Keys are ascending, so the scan can stop at the first key at or past the end.
                break;
            }
        }

        values.Add(toValue);
        return values;
    }

    public bool TryFindNearestValues(DateTime timestamp, out DateTime timestamp1, out DateTime timestamp2, out double value1, out double value2)
    {
        IList<DateTime> timestamps = _cache.Keys;
        IList<double> values = _cache.Values;

        // Walks consecutive key pairs and returns the first pair that brackets the timestamp
        // inclusively. With fewer than two entries, or a timestamp before the first key or after
        // the last, it returns false with default timestamps and NaN values.
        for (int i = 0; i < timestamps.Count - 1; i++)
        {
            timestamp1 = timestamps[i];
            timestamp2 = timestamps[i + 1];
            if (timestamp1 <= timestamp && timestamp <= timestamp2)
            {
                value1 = values[i];
                value2 = values[i + 1];
                return true;
            }
        }
        timestamp1 = default;
        timestamp2 = default;
        value1 = double.NaN;
        value2 = double.NaN;
        return false;
    }

    public void CleanCache(DateTime timestamp)
    {
        // Keys are collected first because removing from the SortedList while enumerating its Keys
        // would invalidate the enumeration.
        List<DateTime> removedEntries = new List<DateTime>(_cache.Count);
        foreach (var cachedTimestamp in _cache.Keys)
        {
            // The comparison is strict: an entry exactly one cache duration before the timestamp
            // is kept.
            if (cachedTimestamp < timestamp - _cacheDuration)
            {
                removedEntries.Add(cachedTimestamp);
            }
        }

        for (int i = 0; i < removedEntries.Count; i++)
        {
            _cache.Remove(removedEntries[i]);
        }
    }

    public void ResetCache()
    {
        _cache.Clear();
    }

    public IEnumerable<(DateTime, double)> GetAllCachedItems()
    {
        // Returns a copy in ascending timestamp order, so later changes to the cache do not affect
        // it.
        var items = new List<(DateTime, double)>(_cache.Count);
        foreach (var kvPair in _cache)
        {
            items.Add((kvPair.Key, kvPair.Value));
        }

        return items;
    }
    #endregion Methods
}
