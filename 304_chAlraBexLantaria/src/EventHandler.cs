/*
 * A strongly typed event delegate whose sender is TSender rather than object.
 */
namespace ch.AlraBex.Lantaria
{
    public delegate void EventHandler<TSender, TEventArgs>(TSender sender, TEventArgs args)
        where TEventArgs : EventArgs;
}
