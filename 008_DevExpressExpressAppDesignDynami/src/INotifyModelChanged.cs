/*
 * Defines an event that carries ModelChangedEventArgs, and an enum of seven change kinds covering
 * object, property and whole-model updates plus BeginUpdate and EndUpdate.
 */
using System;

namespace DevExpress.ExpressApp.Design.DynamicTypesManager {
    public interface INotifyModelChanged {
        event EventHandler<ModelChangedEventArgs> ModelChanged;
    }
    public enum ModelChangeType {
        ObjectUpdated,
        PropertyAdded,
        PropertyRemoved,
        PropertyUpdated,
        ModelUpdated,
        BeginUpdate,
        EndUpdate
    }
}
