/*
 * Declares a disposable reader whose Count method returns one long total.
 */
using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    internal interface IEventsCountReader : IDisposable
    {
        long Count();
    }
}
