using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Common.Configuration.CloneManager;

/// <summary>
/// The clone manager. Keeps track of cloned objects and provides a way to get a clone of an object.
/// </summary>
public class CloneManager
{
    /// <summary>
    /// A dictionary of cloned objects, where the key is the source object and the value is the clone.
    /// </summary>
    private readonly Dictionary<Object, Object> m_clonedObjects;

    /// <summary>
    /// The event that is raised when an object is added to this manager.
    /// </summary>
    public event EventHandler<CloneManager, CloneManagerObjectAddedEventArgs> ObjectAdded;

    /// <summary>
    /// Keys use ObjectReferenceComparer instead of the objects' own Equals.
    /// </summary>
    public CloneManager()
    {
        m_clonedObjects = new Dictionary<Object, Object>(new ObjectReferenceComparer());
    }

    /// <summary>
    /// Adds a clone to this manager.
    /// </summary>
    /// <param name="source">The source object that was cloned</param>
    /// <param name="clone">The clone of the source object</param>
    public void Add(Object source, Object clone)
    {
        // The first clone recorded wins. A second Add for the same source is ignored and raises no
        // event.
        if (m_clonedObjects.ContainsKey(source))
        {
            return;
        }

        m_clonedObjects.Add(source, clone);
        // The event fires only after the pair is stored, so handlers already see IsCloned(source)
        // as true.
        NotifyObjectAdded(source, clone);
    }

    /// <summary>
    /// Indicates whether the source was already cloned by this instance of <see cref="CloneManager"/>.
    /// </summary>
    /// <param name="source">The source Object.</param>
    /// <returns>True, if the object was already cloned.</returns>
    public bool IsCloned(Object source)
    {
        return m_clonedObjects.ContainsKey(source);
    }

    /// <summary>
    /// Gets a clone of the given object. If the object is already cloned, the existing clone is returned.
    /// </summary>
    /// <param name="source">The source object</param>
    /// <typeparam name="T">The type of the clone</typeparam>
    /// <returns>The existing or new clone of the source</returns>
    public virtual T GetClone<T>(T source) where T : class, ICloneable
    {
        // Check if the object was already cloned
        if (m_clonedObjects.ContainsKey(source))
        {
            // The "as T" cast yields null if the stored clone is not a T.
            return m_clonedObjects[source] as T;
        }

        // A Clone result that is not a T becomes null. With a handler attached, that null makes
        // the event args throw after the pair is already stored.
        T clone = source.Clone() as T;
        Add(source, clone);
        return clone;
    }

    /// <summary>
    /// Notifies the event that an object was added to this manager.
    /// </summary>
    /// <param name="source">The source that was cloned.</param>
    /// <param name="clone">The clone that was added.</param>
    private void NotifyObjectAdded(Object source, Object clone)
    {
        // The event args are only built when at least one handler is attached.
        ObjectAdded?.Invoke(this, new CloneManagerObjectAddedEventArgs(source, clone));
    }
}
