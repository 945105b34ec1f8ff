/*
 * Holds event filter constraints, each paired with an evaluator that
 * LiveEventsConstraintEvaluator.GetEvaluator builds when the constraint is added. MatchConstaints
 * accepts an event item only when every evaluator accepts it. Every member locks the evaluator
 * dictionary.
 */
using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.Server.Core.LiveData
{
    internal class LiveEventsConstraintCollection : IExtendedCollection<IEventFilterConstraint>
    {
        /// <summary>
        /// The keys are the constraints, using their own equality. The values are the evaluators
        /// built once on add and reused for every match.
        /// </summary>
        private readonly Dictionary<IEventFilterConstraint, LiveEventsConstraintEvaluator> _evaluators = new Dictionary<IEventFilterConstraint, LiveEventsConstraintEvaluator>();

        #region Public properties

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

        public bool IsReadOnly => false;

        #endregion

        #region Public methods

        /// <summary>
        /// This reads the evaluators under the lock, so a concurrent Add or Remove waits for the
        /// enumeration to finish.
        /// </summary>
        public bool MatchConstaints(ILantariaEventItem item)
        {
            lock (_evaluators)
            {
                foreach (var evaluator in _evaluators.Values)
                {
                    if (!evaluator.MatchConstaints(item))
                    {
                        // Stops at the first evaluator that rejects the item. The order follows
                        // the dictionary and is not defined.
                        return false;
                    }
                }
            }

            // With no constraints, every item matches.
            return true;
        }

        #endregion

        #region IExtendedCollection<IEventFilterConstraint> Members

        public void Add(IEventFilterConstraint item)
        {
            if (item == null)
            {
                throw new ArgumentNullException(nameof(item));
            }

            lock (_evaluators)
            {
                // A constraint that is already present makes Dictionary.Add throw
                // ArgumentException. The evaluator is built while the lock is held.
                _evaluators.Add(item, LiveEventsConstraintEvaluator.GetEvaluator(item));
            }
        }

        public void AddRange(IEnumerable<IEventFilterConstraint> collection)
        {
            if (collection == null)
            {
                throw new ArgumentNullException(nameof(collection));
            }

            var index = 0;

            lock (_evaluators)
            {
                // The first pass checks every item before any is added, so a null item or one
                // already in the dictionary leaves the collection unchanged.
                foreach (var item in collection)
                {
                    if (item == null)
                    {
                        throw new ArgumentNullException($"One item is null at index {index}.");
                    }
                    if (_evaluators.ContainsKey(item))
                    {
                        throw new ArgumentException($"One item is already present at index {index}.");
                    }

                    index++;
                }

                // The argument is enumerated a second time here, so it must yield the same items
                // as in the check pass.
                foreach (var item in collection)
                {
                    _evaluators.Add(item, LiveEventsConstraintEvaluator.GetEvaluator(item));
                }
            }
        }

        public void Clear()
        {
            lock (_evaluators)
            {
                _evaluators.Clear();
            }
        }

        public bool Contains(IEventFilterConstraint item)
        {
            lock (_evaluators)
            {
                return _evaluators.ContainsKey(item);
            }
        }

        void ICollection<IEventFilterConstraint>.CopyTo(IEventFilterConstraint[] array, int arrayIndex)
        {
            lock (_evaluators)
            {
                // Only the constraints are copied, not their evaluators.
                _evaluators.Keys.CopyTo(array, arrayIndex);
            }
        }

        public bool Remove(IEventFilterConstraint item)
        {
            lock (_evaluators)
            {
                return _evaluators.Remove(item);
            }
        }

        #endregion

        #region IEnumerable<IEventFilterConstraint> Members

        public IEnumerator<IEventFilterConstraint> GetEnumerator()
        {
            lock (_evaluators)
            {
                // The lock covers only creating the enumerator. Iteration then runs over the live
                // key collection outside the lock.
                return _evaluators.Keys.GetEnumerator();
            }
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            lock (_evaluators)
            {
                // Behaves like the generic enumerator above.
                return _evaluators.Keys.GetEnumerator();
            }
        }

        #endregion
    }
}
