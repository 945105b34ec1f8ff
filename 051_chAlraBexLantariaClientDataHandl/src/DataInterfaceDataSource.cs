/*
 * Adapts a data interface to the IDataSource shape. Every property forwards to the wrapped
 * interface when it is read. The four per-kind support values are bundled into a
 * DataSourceDataSupport struct.
 */
using System;

namespace ch.AlraBex.Lantaria.Client.DataHandling;

/// <summary>
/// Immutable bundle of support states for the four data kinds. Values are set only by the
/// constructor, so a default instance holds the default DataSupport value in each slot.
/// </summary>
public struct DataSourceDataSupport
{
    public DataSupport StaticData { get; private set; }
    public DataSupport DynamicData { get; private set; }
    public DataSupport HistoricalData { get; private set; }
    public DataSupport LiveData { get; private set; }

    public DataSourceDataSupport(DataSupport staticData, DataSupport dynamicData, DataSupport historicalData, DataSupport liveData)
    {
        StaticData = staticData;
        DynamicData = dynamicData;
        HistoricalData = historicalData;
        LiveData = liveData;
    }
}

public class DataInterfaceDataSource : IDataSource
{
    private readonly DataInterfaces.IDataInterface m_dataInterface;
    public DataInterfaces.IDataInterface DataInterface => m_dataInterface;
    public string Name => m_dataInterface.DisplayName;
    public string ConnectionText => m_dataInterface.ConnectionState.LocalizedText;
    public string Location => m_dataInterface.Location;
    public TimeZoneInfo TimeZoneInfo => m_dataInterface.TimeZoneInfo;
    public bool IsConnected => m_dataInterface.IsConnected;
    public bool IsLocal => m_dataInterface.IsLocal;
    /// <summary>
    /// Builds a fresh struct on every read, so it reflects the interface's current support values
    /// rather than those seen at construction.
    /// </summary>
    public DataSourceDataSupport DataSupport => GetDataSupport();

    public DataInterfaceDataSource(DataInterfaces.IDataInterface dataInterface)
    {
        // A null interface is rejected here because every member dereferences it without any
        // further check.
        if( dataInterface == null)
        {
            throw new ArgumentNullException(nameof(dataInterface));
        }

        m_dataInterface = dataInterface;
    }

    private DataSourceDataSupport GetDataSupport()
    {
        return new DataSourceDataSupport(
            m_dataInterface.StaticDataSupport,
            m_dataInterface.DynamicDataSupport,
            m_dataInterface.HistoricalDataSupport,
            m_dataInterface.LiveDataSupport);
    }
}
