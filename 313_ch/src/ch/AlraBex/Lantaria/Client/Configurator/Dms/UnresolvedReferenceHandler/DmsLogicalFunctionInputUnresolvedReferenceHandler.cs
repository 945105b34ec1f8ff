using System.Linq;

using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Global;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Client.Configurator.Common.UnresolvedReferenceHandler;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.UnresolvedReferenceHandler
{
    /// <summary>
    /// This class extends <see cref="IUnresolvedReferenceHandler" />, responsible for handling the removal of an ineligible unresolved <see cref="DmsLogicalFunctionInput" />
    /// </summary>
    public class DmsLogicalFunctionInputUnresolvedReferenceHandler : IUnresolvedReferenceHandler
    {
        /// <summary>
        /// Determines whether the given referencing request is applicable to this <see cref="IUnresolvedReferenceHandler"/>
        /// </summary>
        /// <param name="referencingRequest">an instance of <see cref="ReferencingRequest"/> to check the applicability for.</param>
        /// <returns>true if the given request is applicable to this <see cref="IUnresolvedReferenceHandler"/>, otherwise false.</returns>
        public bool IsApplicable(ReferencingRequest referencingRequest)
        {
            return referencingRequest.ParentObject is DmsLogicalFunctionInput;
        }

        /// <summary>
        /// Delete the ineligible <see cref="DmsLogicalFunctionInput"/> from the <see cref="DmsLogicalFunction"/>
        /// </summary>
        /// <param name="referencingRequest">an instance of <see cref="ReferencingRequest"/> instance to handle.</param>
        public void HandleUnresolvedReference(ReferencingRequest referencingRequest)
        {
            // The cast cannot fail when IsApplicable returned true for the same request, since
            // that check requires the parent object to be a DmsLogicalFunctionInput.
            var logicalFunctionInput = (DmsLogicalFunctionInput)referencingRequest.ParentObject;
            // The input's parent may be something other than a DmsLogicalFunction, or null, so
            // "as" yields null instead of throwing.
            var logicalFunction = logicalFunctionInput.Parent as DmsLogicalFunction;

            // When there is no logical function parent nothing is removed, and the unresolved
            // input is left in place.
            logicalFunction?.Inputs.Remove(logicalFunctionInput);
        }
    }
}
