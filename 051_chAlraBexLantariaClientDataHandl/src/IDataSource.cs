using System;

namespace ch.AlraBex.Lantaria.Client.DataHandling
{
    /// <summary>
    /// Expresses a data source.
    /// </summary>
    public interface IDataSource
    {
        /// <summary>
        /// Gets the name of the data source.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Contains a short text with additional information about the data source.
        /// </summary>
        /// <remarks>
        /// If the data source is of type System Service Connection this
        /// property returns the name of the service, in all other cases, it
        /// returns an empty string.
        /// </remarks>
        string ConnectionText { get; }

        /// <summary>
        /// Gets the location of the data source.
        /// </summary>
        string Location { get; }

        /// <summary>
        /// Returns the <c>TimeZoneInfo</c> associated with this data source.
        /// </summary>
        TimeZoneInfo TimeZoneInfo { get; }

        /// <summary>
        /// Indicates whether the data source is connected or not and available for processing data.
        /// </summary>
        bool IsConnected { get; }

        /// <summary>
        /// Indicates, if the data source is local.
        /// </summary>
        /// <remarks>A local data source is located on the local machine, where the hosting system is currently installed.</remarks>
        bool IsLocal { get; }

        /// <summary>
        /// Gets the data support of the data source, which can be historical and or live data.
        /// </summary>
        DataSourceDataSupport DataSupport { get; }
    }
}
