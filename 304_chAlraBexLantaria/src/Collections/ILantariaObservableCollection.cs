/*
 * Extends collection-change notification with a ClearedItems list. The observable variant adds an
 * event that carries details when a property of a contained item changes.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using ch.AlraBex.Lantaria.Collections.EventArgs;

namespace ch.AlraBex.Lantaria.Collections
{
    public interface ILantariaObservableCollection : ILantariaNotifyCollectionChanged
    {
        event EventHandler<ItemPropertyChangedEventArgs> ItemPropertyChanged;
    }

    public interface ILantariaNotifyCollectionChanged : INotifyCollectionChanged
    {
        IList ClearedItems { get; }
    }
}
