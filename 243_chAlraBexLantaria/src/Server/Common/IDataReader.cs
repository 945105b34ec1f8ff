using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Configuration.Utils;

namespace ch.AlraBex.Lantaria.Server.Common;

/// <summary>
/// Represents a data reader that enable to read data to analyse them offline. Can be generic to read event, or data...
/// </summary>
public interface IDataReader : ILantariaDataReader, IDisposable
{
    #region Properties

    /// <summary>
    /// Gets a list of decimation information, one for each decimated match of this lantaria data reader.
    /// </summary>
    IEnumerable<DecimationInformation> DecimationInformation { get; }

    #endregion
}
