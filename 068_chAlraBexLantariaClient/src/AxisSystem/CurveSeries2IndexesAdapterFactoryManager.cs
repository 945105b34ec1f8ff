/*
 * Keeps a static registry of adapter factories and returns, for a two-index series, the applicable
 * factory with the highest Priority. The static constructor registers the three built-in factories
 * once, and any later registrations are appended after them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Series;

#nullable enable

namespace ch.AlraBex.Lantaria.Client.AxisSystem;

public static class CurveSeries2IndexesAdapterFactoryManager
{
    private static readonly List<ICurveSeries2IndexesAdapterFactory> m_factories;

    static CurveSeries2IndexesAdapterFactoryManager()
    {
        m_factories = [];

        RegisterFactory(new CurveSeries2IndexesAdapterFactory());
        RegisterFactory(new CurveWaterfallCascadeSeriesAdapterFactory());
        RegisterFactory(new CurveCorbitSeriesAdapterFactory());
    }

    public static void RegisterFactory(ICurveSeries2IndexesAdapterFactory factory)
    {
        if (factory is null)
        {
            throw new ArgumentNullException(nameof(factory));
        }

        m_factories.Add(factory);
    }

    /// <summary>
    /// OrderByDescending is a stable sort, so the earlier registration wins among equal priorities.
    /// The generic factory accepts every series and is never removed, so the result is never null.
    /// </summary>
    public static ICurveSeries2IndexesAdapterFactory? GetFactory(ISeries2Indexes series)
    {
        // Prioritize factories by Priority
        return m_factories
            .OrderByDescending(f => f.Priority)
            .FirstOrDefault(f => f.IsApplicable(series));
    }
}
