using System;
using System.Collections;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

/// <summary>
/// Holds the event filter constraints, each mapped to an evaluator built when the constraint is
/// added. An item passes only if every evaluator accepts it.
/// </summary>
class LiveEventsConstraintCollection : IExtendedCollection<IEventFilterConstraint>
{
    /// <summary>
    ///     Dictionary of constraint evaluator mapped by constraint.
    /// </summary>
    private readonly Dictionary<IEventFilterConstraint, LiveEventsConstraintEvaluator> _evaluators =
        new Dictionary<IEventFilterConstraint, LiveEventsConstraintEvaluator>();

    /// <summary>
    ///     Gets the number of items in this collection.
    /// </summary>
    public int Count
    {
        get
        {
            lock (_evaluators)
            {
                return _evaluators.Count;
            }
        }
    }

    /// <summary>
    ///     Specifies whether the current collection is read only, or not.
    /// </summary>
    public bool IsReadOnly
    {
        get { return false; }
    }

    /// <summary>
    ///     Tests whether the given item matches the constraints of this collection.
    /// </summary>
    /// <param name="item">The item that must be checked. Cannot be <code>null</code>.</param>
    /// <returns><c>true</c> if the item matches the constraints, <c>false</c> if not.</returns>
    public bool MatchConstaints(ILantariaEventItem item)
    {
        // Reads the evaluators under the lock, like the other members. An empty
        // collection matches every item.
        lock (_evaluators)
        {
            foreach (LiveEventsConstraintEvaluator evaluator in _evaluators.Values)
            {
                if (!evaluator.MatchConstaints(item))
                {
                    return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    ///     Adds an item to the collection.
    /// </summary>
    /// <param name="item">The item to add to the collection. Cannot be <code>null</code>.</param>
    public void Add(IEventFilterConstraint item)
    {
        if (item == null)
        {
            throw new ArgumentNullException("item");
        }

        lock (_evaluators)
        {
            // Adding the same constraint twice throws from the dictionary.
            _evaluators.Add(item, LiveEventsConstraintEvaluator.GetEvaluator(item));
        }
    }

    /// <summary>
    ///     Adds the elements of the specified collection to the end of this collection.
    /// </summary>
    /// <param name="collection">
    ///     The collection whose elements should be added to the end of this
    ///     <see cref="IExtendedCollection{T}" /> instance. Cannot be <c>null</c>.
    /// </param>
    public void AddRange(IEnumerable<IEventFilterConstraint> collection)
    {
        if (collection == null)
        {
            throw new ArgumentNullException("collection");
        }

        // The index appears only in the exception messages, so the caller can tell which element
        // was rejected.
        int index = 0;
        lock (_evaluators)
        {
            //First iterate through the collection to check for null items and duplicates.   
            //If one is found, throw a nice exception without adding any items.
            foreach (IEventFilterConstraint item in collection)
            {
                if (item == null)
                {
                    throw new ArgumentNullException($"item #{index}");
                }

                if (_evaluators.ContainsKey(item))
                {
                    throw new ArgumentException($"Item #{index} is already registered in the collection");
                }

                ++index;
            }

            //No exceptions were thrown = all good = add the collection.
            foreach (IEventFilterConstraint item in collection)
            {
                _evaluators.Add(item, LiveEventsConstraintEvaluator.GetEvaluator(item));
            }
        }
    }

    /// <summary>
    ///     Removes all items in the collection.
    /// </summary>
    public void Clear()
    {
        lock (_evaluators)
        {
            _evaluators.Clear();
        }
    }

    /// <summary>
    ///     Determines whether the collection constains a specific value.
    /// </summary>
    /// <param name="item">
    ///     The object to locate in the collection. Cannot be <code>null</code>.
    /// </param>
    /// <returns>
    ///     <c>true</c> if <paramref name="item" /> is found in the collection; <c>false</c> otherwise.
    /// </returns>
    public bool Contains(IEventFilterConstraint item)
    {
        lock (_evaluators)
        {
            return _evaluators.ContainsKey(item);
        }
    }

    /// <summary>
    ///     Copies the elements of the collection to an <see cref="Array" />,
    ///     starting at a particular Array index.
    /// </summary>
    /// <param name="array">
    ///     The one-dimensional <see cref="Array" /> that is the destination of the elements copied
    ///     from the collection. The <see cref="Array" /> must have zero-based indexing.
    /// </param>
    /// <param name="arrayIndex">The zero-based index in <paramref name="array" /> at which copying begins.</param>
    void ICollection<IEventFilterConstraint>.CopyTo(IEventFilterConstraint[] array, int arrayIndex)
    {
        lock (_evaluators)
        {
            _evaluators.Keys.CopyTo(array, arrayIndex);
        }
    }

    /// <summary>
    ///     Removes the first occurrence of a specific object from the collection.
    /// </summary>
    /// <param name="item">The object to remove from the collection. Cannot be <code>null</code>.</param>
    /// <returns>
    ///     <c>true</c> if <paramref name="item" /> was successfully removed from the collection; otherwise, false.
    ///     This method also returns false if item is not found in the original collection.
    /// </returns>
    public bool Remove(IEventFilterConstraint item)
    {
        lock (_evaluators)
        {
            return _evaluators.Remove(item);
        }
    }

    /// <summary>
    ///     Returns an enumerator that iterates through the collection.
    /// </summary>
    /// <returns>An enumerator that can be used to iterate through the collection.</returns>
    public IEnumerator<IEventFilterConstraint> GetEnumerator()
    {
        lock (_evaluators)
        {
            // The lock covers only the creation of the enumerator. A change made while the caller
            // is enumerating invalidates it.
            return _evaluators.Keys.GetEnumerator();
        }
    }

    /// <summary>
    ///     Returns an enumerator that iterates through a collection.
    /// </summary>
    /// <returns>An IEnumerator object that can be used to iterate through the collection.</returns>
    IEnumerator IEnumerable.GetEnumerator()
    {
        lock (_evaluators)
        {
            return _evaluators.Keys.GetEnumerator();
        }
    }
}
