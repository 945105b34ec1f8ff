/*
 * Keeps one shared, process-wide list of unresolved-reference handlers and passes each referencing
 * request to every handler that accepts it. Handlers are added through
 * RegisterUnresolvedReferenceHandler before any dispatch happens. After that, each call to
 * HandleUnresolvedReference asks every registered handler whether it applies.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.UnresolvedReferenceHandler
{
    public static class UnresolvedReferenceHandlerManager
    {
        #region Static Fields

        private static readonly List<IUnresolvedReferenceHandler> _unresolvedReferenceHandlers =
            new List<IUnresolvedReferenceHandler>();

        #endregion

        #region Public Methods

        public static void RegisterUnresolvedReferenceHandler(
            IUnresolvedReferenceHandler unresolvedReferenceHandler)
        {
            // The list does not check for duplicates. If the same handler is registered twice, it
            // handles each matching request twice.
            _unresolvedReferenceHandlers.Add(unresolvedReferenceHandler);
        }

        public static void HandleUnresolvedReference(ReferencingRequest referencingRequest)
        {
            // Handlers whose IsApplicable returns false are skipped. If nothing is registered, or
            // no handler applies, the request is dropped silently and no error is raised.
            _unresolvedReferenceHandlers
                .Where(h => h.IsApplicable(referencingRequest))
                .ForEach(h => h.HandleUnresolvedReference(referencingRequest));
        }

        #endregion
    }
}
