using System;

using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.Server.Common;

/// <summary>
/// Represents a interface of a data writer. The purpose of this class is to write data into storage.
/// </summary>
public interface IDataWriter : IDisposable
{
    #region Methods

    /// <summary>
    /// Writes the specified data item.
    /// </summary>
    /// <param name="item">The data item to write.</param>
    void Write(ILantariaDataItem item);

    /// <summary>
    /// Pre-logs the data item into a buffer.
    /// </summary>
    /// <param name="dataItem">The data item to pre-log.</param>
    /// <param name="bufferId">The identifier of the buffer.</param>
    void PreLogData(ILantariaDataItem dataItem, int bufferId);

    #endregion
}
