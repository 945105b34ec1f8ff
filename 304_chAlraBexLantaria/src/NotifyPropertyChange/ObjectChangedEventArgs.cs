/*
 * Event data that pairs a changed object, which must not be null, with the event arguments
 * describing its change; those arguments may be null and are stored as given.
 */
using System;

namespace ch.AlraBex.Lantaria.NotifyPropertyChange
{
    /// <summary>
    /// Contains information about the property that has changed.
    /// </summary>
    public class ObjectChangedEventArgs : EventArgs
    {
        public object ChangedObject { get; set; }

        public EventArgs ChangedEventArgs { get; set; }

        public ObjectChangedEventArgs(object changedObject, EventArgs args)
        {
            ChangedObject = changedObject ?? throw new ArgumentNullException(nameof(changedObject));
            ChangedEventArgs = args;
        }
    }
}
