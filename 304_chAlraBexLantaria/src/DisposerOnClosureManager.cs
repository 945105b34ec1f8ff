/*
 * Process-wide registry that collects IDisposable objects from any thread and disposes them
 * together, in registration order, when DisposeRegisteredObjects is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria
{
    public class DisposerOnClosureManager
    {
        #region Singleton management

        public static DisposerOnClosureManager Instance { get; } = new DisposerOnClosureManager();

        private DisposerOnClosureManager()
        {
        }

        #endregion

        #region private attributes

        private readonly List<IDisposable> _objectsToDispose = new List<IDisposable>();

        #endregion

        #region public methods

        public void RegisterObjectToDispose(IDisposable objectToDispose)
        {
            lock (_objectsToDispose)
            {
                _objectsToDispose.Add(objectToDispose);
            }
        }
        
        public void DisposeRegisteredObjects()
        {
            List<IDisposable> objectsToDispose;
            lock (_objectsToDispose)
            {
                // The list is copied and emptied under the lock and disposed outside it. An object
                // registered during disposal waits for the next call, and if a Dispose throws, the
                // rest of the copy is skipped and is no longer registered.
                objectsToDispose = _objectsToDispose.ToList();
                _objectsToDispose.Clear();
            }

            foreach (var disposable in objectsToDispose)
            {
                disposable.Dispose();
            }
        }

        #endregion

    }
}
