using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Server.Core.LiveData.Properties;

/// <summary>
/// Tracks the event entities of a live event group together with the controller that the group
/// hands out for each one. Any failure is logged and rethrown as a general server exception, which
/// hides the original exception type from callers.
/// </summary>
class LiveEventsGroupEntityCollection : IExtendedCollection<ILantariaEventEntityIdentifier>
{
    /// <summary>
    ///     Logger.
    /// </summary>
    private static readonly Logger _logger = LoggerProvider.GetLogger("LIVE_DATA");

    /// <summary>
    ///     Dictionary of entity and corresponding controller.
    /// </summary>
    private readonly Dictionary<ILantariaEventEntityIdentifier, IDataConsumerEntityController> _controllerByEntityIdentifier =
        new Dictionary<ILantariaEventEntityIdentifier, IDataConsumerEntityController>();

    /// <summary>
    ///     Group that use the collection.
    /// </summary>
    private readonly ch.AlraBex.Lantaria.Server.Core.LiveData.LiveEventsGroup _group;

    /// <summary>
    ///     Gets the number of items in the collection.
    /// </summary>
    public int Count
    {
        get
        {
            lock (_controllerByEntityIdentifier)
            {
                return _controllerByEntityIdentifier.Count;
            }
        }
    }

    /// <summary>
    ///     Specifies whether the current collection is read only, or not. Always false.
    /// </summary>
    public bool IsReadOnly
    {
        get { return false; }
    }

    /// <summary>
    ///     Initializes a new instance of the <see cref="LiveEventsGroupEntityCollection" /> class.
    /// </summary>
    /// <param name="group">Group.</param>
    public LiveEventsGroupEntityCollection(ch.AlraBex.Lantaria.Server.Core.LiveData.LiveEventsGroup group)
    {
        _group = @group ?? throw new ArgumentNullException("group");
    }

    /// <summary>
    ///     Adds an element in the collection.
    /// </summary>
    /// <param name="identifier">
    ///     The object to add to the collection.
    /// </param>
    public void Add(ILantariaEventEntityIdentifier identifier)
    {
        if (identifier == null)
        {
            throw new ArgumentNullException("identifier");
        }

        try
        {
            lock (_controllerByEntityIdentifier)
            {
                // Adding an entity that is already present is a no-op, so the existing controller
                // is kept and no second one is requested from the group.
                if (!_controllerByEntityIdentifier.TryGetValue(identifier, out IDataConsumerEntityController controller))
                {
                    controller = _group.GetController(identifier);
                    // The controller is marked as used before it is stored, and it is disposed
                    // when the entity is removed or the collection is cleared.
                    controller.IsUsed = true;
                    _controllerByEntityIdentifier.Add(identifier, controller);
                }
            }
        }
        catch (Exception exc)
        {
            _logger.Error(exc);
            throw new LantariaServerException(Resources.LiveEventsGroupUnknownError);
        }
    }

    /// <summary>
    ///     Adds the elements of the specified collection to the end of this collection.
    /// </summary>
    /// <param name="identifiers">
    ///     The collection whose elements should be added to the end of this
    ///     List. Neither the collection itself nor any of its elements can be <c>null</c>.
    /// </param>
    public void AddRange(IEnumerable<ILantariaEventEntityIdentifier> identifiers)
    {
        if (identifiers == null)
        {
            throw new ArgumentNullException("identifiers");
        }

        // The input is copied to an array to check it for nulls before anything is added. The loop
        // below still enumerates the original sequence, so a sequence that changes between passes
        // may skip this check.
        var array = identifiers.ToArray();
        for (int i = 0; i < array.Length; i++)
        {
            if (array[i] == null)
            {
                throw new ArgumentNullException(string.Format("identifiers[{0}]", i));
            }
        }

        try
        {
            lock (_controllerByEntityIdentifier)
            {
                // An exception part way through leaves the identifiers before it added and the
                // rest not added.
                foreach (ILantariaEventEntityIdentifier identifier in identifiers)
                {
                    if (!_controllerByEntityIdentifier.TryGetValue(identifier,
                            out IDataConsumerEntityController controller))
                    {
                        controller = _group.GetController(identifier);
                        controller.IsUsed = true;
                        _controllerByEntityIdentifier.Add(identifier, controller);
                    }
                }
            }
        }
        catch (Exception exc)
        {
            _logger.Error(exc);
            throw new LantariaServerException(Resources.LiveEventsGroupUnknownError);
        }
    }

    /// <summary>
    ///     Determines whether an element is in the collection.
    /// </summary>
    /// <param name="identifier">
    ///     The object to locate in the collection.
    /// </param>
    /// <returns>
    ///     <c>true</c> if <paramref name="identifier" /> is found in the collection; otherwise, <c>false</c>.
    /// </returns>
    public bool Contains(ILantariaEventEntityIdentifier identifier)
    {
        if (identifier == null)
        {
            // A null identifier gives false instead of throwing, unlike Add.
            return false;
        }

        try
        {
            lock (_controllerByEntityIdentifier)
            {
                return _controllerByEntityIdentifier.ContainsKey(identifier);
            }
        }
        catch (Exception exc)
        {
            _logger.Error(exc);
            throw new LantariaServerException(Resources.LiveEventsGroupUnknownError);
        }
    }

    /// <summary>
    ///     Removes the first occurrence of a specific object from the collection.
    /// </summary>
    /// <param name="identifier">The object to remove from the collection.</param>
    /// <returns>
    ///     <c>true</c> if <paramref name="identifier" /> was successfully removed from the collection; otherwise,
    ///     <c>false</c>.
    ///     This method also returns <c>false</c> if <paramref name="identifier" /> is not found in the original collection.
    /// </returns>
    public bool Remove(ILantariaEventEntityIdentifier identifier)
    {
        if (identifier == null)
        {
            return false;
        }

        try
        {
            lock (_controllerByEntityIdentifier)
            {
                if (_controllerByEntityIdentifier.TryGetValue(identifier, out IDataConsumerEntityController controller))
                {
                    // The controller is disposed before the entry is removed. If Dispose throws,
                    // the entry stays in the collection and the error surfaces as a server
                    // exception.
                    controller.Dispose();
                    _controllerByEntityIdentifier.Remove(identifier);
                    return true;
                }

                return false;
            }
        }
        catch (Exception exc)
        {
            _logger.Error(exc);
            throw new LantariaServerException(Resources.LiveEventsGroupUnknownError);
        }
    }

    /// <summary>
    ///     Removes all elements of the collection.
    /// </summary>
    public void Clear()
    {
        try
        {
            lock (_controllerByEntityIdentifier)
            {
                // The controllers are disposed in turn, and the map is emptied only if none of
                // them throws.
                foreach (IDataConsumerEntityController controller in _controllerByEntityIdentifier.Values)
                {
                    controller.Dispose();
                }

                _controllerByEntityIdentifier.Clear();
            }
        }
        catch (Exception exc)
        {
            _logger.Error(exc);
            throw new LantariaServerException(Resources.LiveEventsGroupUnknownError);
        }
    }

    /// <summary>
    ///     Copies the elements of the collection to an Array,
    ///     starting at a particular Array index.
    /// </summary>
    /// <param name="array">
    ///     The one-dimensional Array that is the destination of the elements copied
    ///     from the collection. The Array must have zero-based indexing.
    /// </param>
    /// <param name="arrayIndex">The zero-based index in array at which copying begins.</param>
    public void CopyTo(ILantariaEventEntityIdentifier[] array, int arrayIndex)
    {
        try
        {
            lock (_controllerByEntityIdentifier)
            {
                _controllerByEntityIdentifier.Keys.CopyTo(array, arrayIndex);
            }
        }
        catch (Exception exc)
        {
            _logger.Error(exc);
            throw new LantariaServerException(Resources.LiveEventsGroupUnknownError);
        }
    }

    /// <summary>
    ///     Returns an enumerator that iterates through the collection.
    /// </summary>
    /// <returns>An enumerator that can be used to iterate through the collection.</returns>
    public IEnumerator<ILantariaEventEntityIdentifier> GetEnumerator()
    {
        try
        {
            lock (_controllerByEntityIdentifier)
            {
                // The enumerator is returned out of the lock, so enumeration itself is not
                // protected, and an Add or Remove during it invalidates the enumerator.
                return _controllerByEntityIdentifier.Keys.GetEnumerator();
            }
        }
        catch (Exception exc)
        {
            _logger.Error(exc);
            throw new LantariaServerException(Resources.LiveEventsGroupUnknownError);
        }
    }

    /// <summary>
    ///     Returns an enumerator that iterates through a collection.
    /// </summary>
    /// <returns>An enumerator object that can be used to iterate through the collection.</returns>
    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }
}
