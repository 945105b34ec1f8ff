using System;
using System.ComponentModel;
using JetBrains.Annotations;

#nullable enable

namespace ch.AlraBex.Lantaria.Configuration.Utils
{
    /// <summary>
    /// Interface for non-blocking iteration through data in an lantaria file
    /// </summary>
    [PublicAPI]
    public interface ILantariaDataReaderWithProgress : ILantariaDataReader
    {
        /// <summary>
        /// Even raised when percentage read changes
        /// </summary>
        event EventHandler<ILantariaDataReaderWithProgress, ProgressChangedEventArgs> ProgressChanged;
    }
}
