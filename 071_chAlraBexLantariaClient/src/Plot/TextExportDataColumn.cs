using System;
using System.Data;

namespace ch.AlraBex.Lantaria.Client.Plot;

/// <summary>
/// A data column carrying the units of its values.
/// </summary>
/// <typeparam name="T">Type of the column values.</typeparam>
internal class TextExportDataColumn<T> : DataColumn
{
    /// <summary>
    /// The column type is fixed by T. The unit is only carried along with the column.
    /// </summary>
    internal TextExportDataColumn(String columnName, String unitInfo)
        : base(columnName, typeof(T))
    {
        UnitInfo = unitInfo;
    }

    /// <summary>
    /// The units for the column.
    /// </summary>
    internal String UnitInfo { get; set; }
}
