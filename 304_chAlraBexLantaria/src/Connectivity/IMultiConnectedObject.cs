/*
 * An object holding several connected sub-objects, with an event whose arguments carry the
 * affected sub-object and its new connection state.
 */
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Connectivity
{
    public interface IMultiConnectedObject<T, TSubObject> 
    {
        event EventHandler<T, EventArgs<TSubObject, ConnectedObjectConnectionState>> SubObjectConnectionStateChanged;
        IEnumerable<TSubObject> SubConnectedObjects { get; }
    }
}
