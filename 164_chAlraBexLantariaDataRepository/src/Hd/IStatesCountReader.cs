/*
 * Declares a disposable reader that reports a long count and whether any items exist.
 */
using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    internal interface IStatesCountReader : IDisposable
    {
        long Count();
        bool HasItems();
    }
}
