using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    /// <summary>
    /// States reader that exposes the item at its current position.
    /// </summary>
    public interface IHdStatesFilesReader : IStatesReader, IDisposable
    {
        /// <summary>
        /// State item currently being manipulated by the reader.
        /// </summary>
        ILantariaStateItem CurrentItem { get; }
    }
}
