using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using JetBrains.Annotations;
using System;

#nullable enable

namespace ch.AlraBex.Lantaria.Configuration.Utils
{
    /// <summary>
    /// Interface for non-blocking iteration through data in an lantaria file
    /// </summary>
    [PublicAPI]
    public interface ILantariaDataReader : IDisposable
    {
        /// <summary>
        /// Try to read the next value of the file
        /// </summary>
        /// <param name="dataItem">Next item to read</param>
        /// <returns>true if success</returns>
        Boolean TryRead(out ILantariaDataItem? dataItem);
    }
}
