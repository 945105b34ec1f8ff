using System;
using System.Data;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.Client.Plot;

/// <summary>
/// A data column linked to its series reporting column configuration.
/// </summary>
internal class SeriesReportingDataColumn<T> : DataColumn
{
    /// <summary>
    /// The configuration is kept with the column so values written into the table can be traced
    /// back to their series and dimension.
    /// </summary>
    internal SeriesReportingDataColumn(String columnName, Type dataType, SeriesReportingColumnConfiguration<T> columnConfiguration)
        : base(columnName, dataType)
    {
        // Not copied, so later changes to the configuration are visible through this column.
        ColumnConfiguration = columnConfiguration;
    }

    /// <summary>
    /// The corresponding column configuration.
    /// </summary>
    internal SeriesReportingColumnConfiguration<T> ColumnConfiguration { get; set; }
}
