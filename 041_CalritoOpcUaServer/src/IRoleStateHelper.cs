using System;
using Opc.Ua;

namespace Calrito.Opc.Ua.Server
{
    /// <summary>
    /// Helper interface to add and remove identities, applications and endpoints to role state.
    /// </summary>
    public interface IRoleStateHelper
    {
        /// <summary>
        /// Adds the given identity to the given role state.
        /// </summary>
        /// <param name="roleId">The role identifier.</param>
        /// <param name="rule">The role mapping rule type.</param>
        /// <returns>A ServiceResult.</returns>
        ServiceResult AddIdentityToRoleState(
            NodeId roleId,
            IdentityMappingRuleType rule);

        /// <summary>
        /// Adds the given application Uri to the given role state.
        /// </summary>
        /// <param name="roleId">The role identifier.</param>
        /// <param name="applicationUri">The application URI.</param>
        /// <returns>A ServiceResult.</returns>
        ServiceResult AddApplicationToRoleState(
            NodeId roleId,
            String applicationUri);

        /// <summary>
        /// Adds the given endpoint to the given role state.
        /// </summary>
        /// <param name="roleId">The role identifier.</param>
        /// <param name="endpoint">The endpoint type.</param>
        /// <returns>A ServiceResult.</returns>
        ServiceResult AddEndpointToRoleState(
            NodeId roleId,
            EndpointType endpoint);

        /// <summary>
        /// Removes the given identity to the given role state.
        /// </summary>
        /// <param name="roleId">The role identifier.</param>
        /// <param name="rule">The role mapping rule type.</param>
        /// <returns>A ServiceResult.</returns>
        ServiceResult RemoveIdentityFromRoleState(
            NodeId roleId,
            IdentityMappingRuleType rule);

        /// <summary>
        /// Removes the given application Uri from the given role state.
        /// </summary>
        /// <param name="roleId">The role identifier.</param>
        /// <param name="applicationUri">The application URI.</param>
        /// <returns>A ServiceResult.</returns>
        ServiceResult RemoveApplicationFromRoleState(
            NodeId roleId,
            String applicationUri);

        /// <summary>
        /// Removes the given endpoint from the given role state.
        /// </summary>
        /// <param name="roleId">The role identifier.</param>
        /// <param name="endpoint">The endpoint type.</param>
        /// <returns>A ServiceResult.</returns>
        ServiceResult RemoveEndpointFromRoleState(
            NodeId roleId,
            EndpointType endpoint);

        /// <summary>
        /// Sets true if the role state excludes the given endpoints, false otherwise.
        /// </summary>
        /// <param name="roleId">The role identifier.</param>
        /// <param name="exclude">Value to set true resp. false.</param>
        /// <returns>A ServiceResult.</returns>
        ServiceResult SetExcludeApplications(
            NodeId roleId,
            bool exclude);

        /// <summary>
        /// Sets true if the role state excludes the given applications, false otherwise.
        /// </summary>
        /// <param name="roleId">The role identifier.</param>
        /// <param name="exclude">Value to set true resp. false.</param>
        /// <returns>A ServiceResult.</returns>
        ServiceResult SetExcludeEndpoints(
            NodeId roleId,
            bool exclude);
    }
}
