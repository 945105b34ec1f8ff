/*
 * Declares a handler for unresolved references: IsApplicable tests whether it handles a
 * referencing request, and HandleUnresolvedReference processes that request.
 */
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.UnresolvedReferenceHandler
{
    public interface IUnresolvedReferenceHandler
    {
        bool IsApplicable(ReferencingRequest referencingRequest);

        void HandleUnresolvedReference(ReferencingRequest referencingRequest);
    }
}
