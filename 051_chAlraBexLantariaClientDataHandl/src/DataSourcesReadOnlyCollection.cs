/*
 * Holds a fixed snapshot of data sources and derives aggregate status from them each time a
 * property is read. The connection state depends on how many sources report being connected, and a
 * combined support value is computed for each data kind. The source list itself is copied at
 * construction, but connection and support values are queried live from each source on every read.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.DataHandling;

public class DataSourcesReadOnlyCollection : IEnumerable<IDataSource>
{
    private readonly IEnumerable<IDataSource> m_dataSources;
    /// <summary>
    /// Example: 3 sources with 2 connected gives PartiallyConnected. An empty collection has 0
    /// connected sources and so gives NotConnected, not AllConnected.
    /// </summary>
    public DataSourcesConnectionState ConnectionState
    {
        get
        {
            if (ConnectedDataSourcesCount == 0)
            {
                return DataSourcesConnectionState.NotConnected;
            }

            if (Count != ConnectedDataSourcesCount)
            {
                return DataSourcesConnectionState.PartiallyConnected;
            }

            return DataSourcesConnectionState.AllConnected;
        }
    }

    /// <summary>
    /// Each data kind is combined across all sources separately by GetOverallDataSupport, so one
    /// source with Supported live data makes LiveData Supported for the whole collection.
    /// </summary>
    public DataSourceDataSupport GlobalDataSupport => new DataSourceDataSupport(
        GetOverallDataSupport(m_dataSources.Select(s => s.DataSupport.StaticData)),
        GetOverallDataSupport(m_dataSources.Select(s => s.DataSupport.DynamicData)),
        GetOverallDataSupport(m_dataSources.Select(s => s.DataSupport.HistoricalData)),
        GetOverallDataSupport(m_dataSources.Select(s => s.DataSupport.LiveData)));

    public int ConnectedDataSourcesCount => m_dataSources.Count(s => s.IsConnected);
    public int Count => m_dataSources.Count();

    public DataSourcesReadOnlyCollection()
    {
        m_dataSources = new IDataSource[0];
    }

    public DataSourcesReadOnlyCollection(IEnumerable<IDataSource> dataSources)
    {
            // ToArray copies the sequence, so later changes to the caller's collection do not
            // alter the set of sources held here.
            m_dataSources = dataSources.ToArray();
    }

    public IEnumerator<IDataSource> GetEnumerator()
    {
        return m_dataSources.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    /// <summary>
    /// Precedence is Supported, then NotLicensed, then Unknown; an empty input gives NotSupported.
    /// Example: {Unknown, Supported} gives Supported.
    /// </summary>
    private static DataSupport GetOverallDataSupport(IEnumerable<DataSupport> dataSupports)
    {
        if (dataSupports.Any() == false)
        {
            return DataSupport.NotSupported;
        }

        if (dataSupports.Any(s => s == DataSupport.Supported))
        {
            return DataSupport.Supported;
        }

        if (dataSupports.Any(s => s == DataSupport.NotLicensed))
        {
            return DataSupport.NotLicensed;
        }

        if (dataSupports.Any(s => s == DataSupport.Unknown))
        {
            return DataSupport.Unknown;
        }

        // Reached only when no element is Supported, NotLicensed or Unknown.
        return DataSupport.NotSupported;
    }
}
