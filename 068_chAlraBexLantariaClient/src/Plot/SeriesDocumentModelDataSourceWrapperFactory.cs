/*
 * Registry of wrapper factories, filled once by the static constructor and extendable through
 * RegisterFactory. For an entity it hands back the best-ranked factory that accepts it.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Items;

namespace ch.AlraBex.Lantaria.Client.Plot;

internal static class SeriesDocumentModelDataSourceWrapperFactory
{
    private static readonly List<ISeriesDocumentModelDataSourceWrapperFactory> _factories;

    static SeriesDocumentModelDataSourceWrapperFactory()
    {
        _factories = [];

        RegisterFactory(new VectorDataEntityDataSourceWrapperFactory());
        RegisterFactory(new AbstractSeriesDocumentModelDataSourceWrapperFactory());
        RegisterFactory(new WaveformDataEntityDataSourceWrapperFactory());
        RegisterFactory(new DataSourceWrapper.StateEntityDataSourceWrapperProvider());
    }

    public static void RegisterFactory(ISeriesDocumentModelDataSourceWrapperFactory factory)
    {
        _factories.Add(factory);
    }

    public static ISeriesDocumentModelDataSourceWrapperFactory GetFactory(ILantariaEntity entity)
    {
        // Stable descending sort: among equal ranks the earliest registered wins. A waveform point
        // entity matches both rank 0 and rank 10, so it gets the rank-10 factory. Returns null if
        // no factory applies.
        return _factories.Where(f => f.IsApplicable(entity)).OrderByDescending(f => f.Rank).FirstOrDefault();
    }
}
