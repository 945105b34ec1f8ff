/*
 * Wraps a sequence of data items as event arguments, so an event can pass them to its handlers.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.ModbusServer.Core
{
    /// <summary>Defines event arguments carrying data items</summary>
    public class DataEventArgs : EventArgs
    {
        public IEnumerable<ILantariaDataItem> Items { get;  }

        public DataEventArgs(IEnumerable<ILantariaDataItem> items)
        {
            // The given sequence is stored by reference, without a null check.
            Items = items;
        }
    }
}
