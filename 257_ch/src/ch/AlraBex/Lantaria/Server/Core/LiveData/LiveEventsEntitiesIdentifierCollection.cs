/*
 * Tracks which event entities a live events group currently consumes, holding each entity's
 * controller from the group under one lock. Adding an identifier that is already present does
 * nothing, and the controller already held is kept. Contains and Remove treat null as absent and
 * do not throw. Argument checks done outside the try surface as their own exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

namespace ch.AlraBex.Lantaria.Server.Core.LiveData
{
    /// <summary>
    /// Maps event entity identifiers to controllers obtained from the group. It marks each one as
    /// used when added and disposes it when removed. Every failure, including invalid arguments
    /// raised inside the try, is logged and rethrown as a generic LantariaServerException.
    /// </summary>
    internal class LiveEventsEntitiesIdentifierCollection : IExtendedCollection<ILantariaEventEntityIdentifier>
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(LiveEventsEntitiesIdentifierCollection).FullName);

        private readonly LiveEventsGroup _group;
        /// <summary>
        /// This map owns its controllers: Remove and Clear dispose them.
        /// </summary>
        private readonly Dictionary<ILantariaEventEntityIdentifier, IDataConsumerEntityController> _controllerByEntityIdentifier = new Dictionary<ILantariaEventEntityIdentifier, IDataConsumerEntityController>();

        #region Constructors

        public LiveEventsEntitiesIdentifierCollection(LiveEventsGroup group)
        {
            _group = group ?? throw new ArgumentNullException(nameof(group));
        }

        #endregion

        #region Public properties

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

        public bool IsReadOnly => false;

        #endregion

        #region IExtendedCollection<ILantariaEventEntityIdentifier> Members

        public void Add(ILantariaEventEntityIdentifier identifier)
        {
            if (identifier == null)
            {
                throw new ArgumentNullException(nameof(identifier));
            }

            try
            {
                lock (_controllerByEntityIdentifier)
                {
                    // A repeated identifier is skipped instead of throwing, so its existing
                    // controller keeps its state.
                    if (!_controllerByEntityIdentifier.TryGetValue(identifier, out var controller))
                    {
                        // The group is called while this collection's lock is held.
                        controller = _group.GetController(identifier);

                        controller.IsUsed = true;

                        _controllerByEntityIdentifier.Add(identifier, controller);
                    }
                }
            }
            catch (Exception exception)
            {
                _logger.Error(exception);

                // The original exception is only logged, so callers see a fixed resource message.
                throw new LantariaServerException(Properties.Resources.LiveEventsGroupUnknownError);
            }
        }

        public void AddRange(IEnumerable<ILantariaEventEntityIdentifier> identifiers)
        {
            if (identifiers == null)
            {
                throw new ArgumentNullException(nameof(identifiers));
            }

            var items = identifiers.ToArray();

            for (var index = 0; index < items.Length; index++)
            {
                // These null checks run before the try, so a null item raises
                // ArgumentNullException directly and nothing is added.
                if (items[index] == null)
                {
                    throw new ArgumentNullException($"One item is null at {index}.");
                }
            }

            try
            {
                lock (_controllerByEntityIdentifier)
                {
                    // This loop walks the original sequence again, not the array. If a later
                    // identifier fails, the ones added before it stay added.
                    foreach (var identifier in identifiers)
                    {
                        if (!_controllerByEntityIdentifier.TryGetValue(identifier, out var controller))
                        {
                            controller = _group.GetController(identifier);

                            controller.IsUsed = true;

                            _controllerByEntityIdentifier.Add(identifier, controller);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                _logger.Error(exception);

                throw new LantariaServerException(Properties.Resources.LiveEventsGroupUnknownError);
            }
        }

        public bool Contains(ILantariaEventEntityIdentifier identifier)
        {
            if (identifier == null)
            {
                // Null is reported as absent, not as an error.
                return false;
            }

            try
            {
                lock (_controllerByEntityIdentifier)
                {
                    return _controllerByEntityIdentifier.ContainsKey(identifier);
                }
            }
            catch (Exception exception)
            {
                _logger.Error(exception);

                throw new LantariaServerException(Properties.Resources.LiveEventsGroupUnknownError);
            }
        }

        /// <summary>
        /// The controller is disposed before its entry is removed. If Dispose throws, the entry
        /// stays in the map and the exception is rethrown as LantariaServerException.
        /// </summary>
        public bool Remove(ILantariaEventEntityIdentifier identifier)
        {
            if (identifier == null)
            {
                // Null removes nothing and returns false.
                return false;
            }

            try
            {
                lock (_controllerByEntityIdentifier)
                {
                    if (_controllerByEntityIdentifier.TryGetValue(identifier, out var controller))
                    {
                        controller.Dispose();

                        _controllerByEntityIdentifier.Remove(identifier);

                        return true;
                    }

                    return false;
                }
            }
            catch (Exception exception)
            {
                _logger.Error(exception);

                throw new LantariaServerException(Properties.Resources.LiveEventsGroupUnknownError);
            }
        }

        public void Clear()
        {
            try
            {
                lock (_controllerByEntityIdentifier)
                {
                    // If one Dispose throws, the loop stops and the map is not cleared, so it
                    // keeps controllers that are already disposed.
                    foreach (var controller in _controllerByEntityIdentifier.Values)
                    {
                        controller.Dispose();
                    }

                    _controllerByEntityIdentifier.Clear();
                }
            }
            catch (Exception exception)
            {
                _logger.Error(exception);

                throw new LantariaServerException(Properties.Resources.LiveEventsGroupUnknownError);
            }
        }

        public void CopyTo(ILantariaEventEntityIdentifier[] array, int arrayIndex)
        {
            try
            {
                lock (_controllerByEntityIdentifier)
                {
                    // Only identifiers are copied. Bad arguments to CopyTo also come out as
                    // LantariaServerException.
                    _controllerByEntityIdentifier.Keys.CopyTo(array, arrayIndex);
                }
            }
            catch (Exception exception)
            {
                _logger.Error(exception);

                throw new LantariaServerException(Properties.Resources.LiveEventsGroupUnknownError);
            }
        }

        #endregion

        #region IEnumerable<ILantariaEventEntityIdentifier> Members

        /// <summary>
        /// The enumerator walks a snapshot of the keys taken under the lock, so concurrent changes
        /// do not invalidate it.
        /// </summary>
        public IEnumerator<ILantariaEventEntityIdentifier> GetEnumerator()
        {
            try
            {
                lock (_controllerByEntityIdentifier)
                {
                    return _controllerByEntityIdentifier.Keys.ToList().GetEnumerator();
                }
            }
            catch (Exception exception)
            {
                _logger.Error(exception);

                throw new LantariaServerException(Properties.Resources.LiveEventsGroupUnknownError);
            }
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // Delegates so that the non-generic enumerator gets the same snapshot and error
            // wrapping.
            return GetEnumerator();
        }

        #endregion
    }
}
