using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.CloneManager;

/// <summary>
/// Arguments for the CloneManager.ObjectAdded event.
/// </summary>
public class CloneManagerObjectAddedEventArgs : EventArgs
{
    /// <summary>
    /// The "original" object that was added to the manager.
    /// </summary>
    public Object SourceObject { get; private set; }

    /// <summary>
    /// The copy of SourceObject.
    /// </summary>
    public Object ClonedObject { get; private set; }

    /// <summary>
    /// Both objects are required. A null throws ArgumentNullException, which reaches the caller of
    /// CloneManager.Add after the pair is already stored.
    /// </summary>
    public CloneManagerObjectAddedEventArgs(Object sourceObject, Object clonedObject)
    {
        // Check if source and clone are valid
        if (sourceObject == null)
        {
            throw new ArgumentNullException(nameof(sourceObject));
        }

        if (clonedObject == null)
        {
            throw new ArgumentNullException(nameof(clonedObject));
        }

        SourceObject = sourceObject;
        ClonedObject = clonedObject;
    }
}
