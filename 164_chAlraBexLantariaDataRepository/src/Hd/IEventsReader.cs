/*
 * Adds disposal and a read-only CurrentItem of type ILantariaEventItem to the outer namespace's
 * IEventsReader contract.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    /// <summary>
    /// The base is fully qualified because this interface has the same name.
    /// </summary>
    internal interface IEventsReader : ch.AlraBex.Lantaria.DataRepository.IEventsReader, IDisposable
    {
        ILantariaEventItem CurrentItem
        {
            get;
        }
    }
}
