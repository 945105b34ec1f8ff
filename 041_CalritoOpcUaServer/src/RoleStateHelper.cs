/*
 * Adds and removes identity mapping rules, application URIs and endpoints on RoleState nodes, and
 * sets their two exclude flags. Each public method finds the role through GetRoleState in the
 * configuration node manager's address space. It returns BadInvalidArgument when that node is not
 * a RoleState. A changed list is stored as a new array assigned to the property value. Adds reject
 * duplicates, and identity adds first pass through an optional validation delegate given at
 * construction. Every method traces a bad result before returning it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Numerics;
using System.Security.Cryptography.X509Certificates;
using Opc.Ua;
using Opc.Ua.Server;

namespace Calrito.Opc.Ua.Server
{
    /// <summary>
    /// Implements IRoleStateHelper, but can only be created through the internal constructor, which
    /// needs IServerInternal for node lookups.
    /// </summary>
    public class RoleStateHelper : IRoleStateHelper
    {
        #region Delegates
#pragma warning disable CS1591

        /// <summary>
        /// Hook that checks a rule against a role before it is stored; any non-good result stops
        /// the add and is returned to the caller unchanged.
        /// </summary>
        internal delegate ServiceResult ValidateIdentityMappingRuleDelegate(
            IdentityMappingRuleType identityMappingRule,
            NodeId roleId);

#pragma warning restore CS1591
        #endregion

        /// <summary>
        /// When null, identity rules go straight to the role lookup with no validation.
        /// </summary>
        ValidateIdentityMappingRuleDelegate m_validateIdentityMappingRule = null;
        /// <summary>
        /// Supplies the configuration node manager whose address space GetRoleState searches for
        /// role nodes.
        /// </summary>
        IServerInternal m_server = null;

        #region Constructors
        /// <summary>
        /// Only stores both dependencies; no lookup or validation happens until a public method
        /// runs.
        /// </summary>
        internal RoleStateHelper(IServerInternal serverInternal, ValidateIdentityMappingRuleDelegate validateIdentityMappingRule)
        {
            m_validateIdentityMappingRule = validateIdentityMappingRule;
            m_server = serverInternal;
        }
        #endregion

        /// <summary>
        /// Adding an identity to a role state
        /// </summary>
        /// <param name="roleId">The nodeId of the role</param>
        /// <param name="rule">The rule of the identity to add</param>
        /// <returns>The results of the change</returns>
        public ServiceResult AddIdentityToRoleState(
            NodeId roleId,
            IdentityMappingRuleType rule)
        {
            // Starting at Good lets the lookup below run when no validator is set.
            ServiceResult retVal = StatusCodes.Good;

            if (m_validateIdentityMappingRule != null)
            {
                retVal = m_validateIdentityMappingRule(rule, roleId);
            }

            // The role is looked up only after validation passes, so a rejected rule is reported
            // with the validator's result rather than a lookup error.
            if (ServiceResult.IsGood(retVal))
            {
                RoleState roleState = GetRoleState(roleId);
                if (roleState == null)
                {
                    retVal = ServiceResult.Create(
                        StatusCodes.BadInvalidArgument,
                        "AddIdentityToRoleState error: Cannot add rule because provided roleId is not a RoleState");
                }
                else if (roleState.Identities.Value == null)
                {
                    // A null Identities value is treated as an empty list, so no duplicate check
                    // is needed and a one-element array holding the rule becomes the new value.
                    roleState.Identities.Value = new IdentityMappingRuleType[1];
                    roleState.Identities.Value[0] = rule;
                }
                else if (Array.FindIndex(roleState.Identities.Value, val => val != null && val.IsEqual(rule)) != -1)
                {
                    // Duplicates are found with IsEqual, skipping null entries; for example, with
                    // [A, null], adding a rule equal to A ends here and the array stays as it was.
                    retVal = ServiceResult.Create(StatusCodes.BadInvalidArgument,
                        "AddIdentityToRoleState error: Cannot add rule criteria:" +
                        " {0} criteriaType: {1} because it already exists",
                        rule.Criteria,
                        rule.CriteriaType);
                }
                else
                {
                    // The existing array is copied into a list, the rule is appended and a new
                    // array is assigned; for example, [A, B] plus C stores a new three-element
                    // array [A, B, C].
                    List<IdentityMappingRuleType> tempArray = new List<IdentityMappingRuleType>(roleState.Identities.Value);
                    tempArray.Add(rule);
                    roleState.Identities.Value = tempArray.ToArray();
                }
            }
            // Only failures are traced; a successful change returns Good without logging.
            if (ServiceResult.IsBad(retVal))
            {
                Utils.Trace("RoleStateHelper.AddIdentityToRoleState: {0}", retVal.LocalizedText);
            }
            return retVal;
        }

        /// <summary>
        /// Adding an application to a role state
        /// </summary>
        /// <param name="roleId">The nodeId of the role</param>
        /// <param name="applicationUri">The Application Uri of the application to add</param>
        /// <returns>The results of the change</returns>
        public ServiceResult AddApplicationToRoleState(
            NodeId roleId,
            string applicationUri)
        {
            ServiceResult retVal = StatusCodes.Good;

            // A null or empty URI is rejected before any role lookup.
            if (String.IsNullOrEmpty(applicationUri))
            {
                retVal = ServiceResult.Create(StatusCodes.BadInvalidArgument,
                    "AddApplicationToRoleState error: applicationUri is null or empty");
            }
            else
            {
                RoleState roleState = GetRoleState(roleId);
                if (roleState == null)
                {
                    retVal = ServiceResult.Create(StatusCodes.BadInvalidArgument,
                        "AddApplicationToRoleState error: Cannot add applicationUri:" +
                        " {0} because provided objectId is not a RoleState", applicationUri);
                }
                else if (roleState.Applications.Value == null)
                {
                    // A null Applications value becomes a new one-element array holding the URI.
                    roleState.Applications.Value = new String[1];
                    roleState.Applications.Value[0] = applicationUri;
                }
                else if (Array.FindIndex(roleState.Applications.Value, val => val != null && val.Equals(applicationUri)) != -1)
                {
                    // string.Equals compares ordinally and case-sensitively, so "urn:a" and
                    // "urn:A" count as different URIs and can both be added.
                    retVal = ServiceResult.Create(StatusCodes.BadInvalidArgument,
                        "AddApplicationToRoleState error: " +
                        "Cannot add applicationUri: {0} because it already exists", applicationUri);
                }
                else
                {
                    // The URI is appended to a copy, and the copy replaces the stored array.
                    List<String> tempArray = new List<String>(roleState.Applications.Value);
                    tempArray.Add(applicationUri);
                    roleState.Applications.Value = tempArray.ToArray();
                }
            }
            if (ServiceResult.IsBad(retVal))
            {
                Utils.Trace("RoleStateHelper.AddApplicationToRoleState: {0}", retVal.LocalizedText);
            }
            return retVal;
        }

        /// <summary>
        /// Adding an endpoint to a rolestate
        /// </summary>
        /// <param name="roleId">The NodeId of the Role</param>
        /// <param name="endpoint">The endpoint to add</param>
        /// <returns>The return value of the change</returns>
        public ServiceResult AddEndpointToRoleState(
            NodeId roleId,
            EndpointType endpoint)
        {
            ServiceResult retVal = StatusCodes.Good;

            // A null endpoint is rejected before any role lookup.
            if (endpoint == null)
            {
                retVal = ServiceResult.Create(StatusCodes.BadInvalidArgument,
                    "AddEndpointToRoleState error: endpoint is null");
            }
            else
            {
                RoleState roleState = GetRoleState(roleId);
                if (roleState == null)
                {
                    retVal = ServiceResult.Create(StatusCodes.BadInvalidArgument,
                        "AddEndpointToRoleState error: Cannot add endpoint:" +
                        " {0} because provided objectId is not a RoleState", endpoint.EndpointUrl);
                }
                else if (roleState.Endpoints.Value == null)
                {
                    // A null Endpoints value becomes a new one-element array holding the endpoint.
                    roleState.Endpoints.Value = new EndpointType[1];
                    roleState.Endpoints.Value[0] = endpoint;
                }
                else if (Array.FindIndex(roleState.Endpoints.Value,
                    val => val != null && val.IsEqual(endpoint)) != -1)
                {
                    // An endpoint matching an existing non-null entry by IsEqual is refused, and
                    // the array is left unchanged.
                    retVal = ServiceResult.Create(StatusCodes.BadInvalidArgument,
                        "AddEndpointToRoleState error:" +
                        " Cannot add endpoint: {0} because it already exists", endpoint.EndpointUrl);
                }
                else
                {
                    // The endpoint is appended to a copy, and the copy replaces the stored array.
                    List<EndpointType> tempArray = new List<EndpointType>(roleState.Endpoints.Value);
                    tempArray.Add(endpoint);
                    roleState.Endpoints.Value = tempArray.ToArray();
                }
            }
            if (ServiceResult.IsBad(retVal))
            {
                Utils.Trace("RoleStateHelper.AddEndpointToRoleState: {0}", retVal.LocalizedText);
            }
            return retVal;
        }

        /// <summary>
        /// Removing an identity from a role state
        /// </summary>
        /// <param name="roleId">The nodeId of the role</param>
        /// <param name="rule">The rule of the identity to remove</param>
        /// <returns>The results of the change</returns>
        public ServiceResult RemoveIdentityFromRoleState(
            NodeId roleId,
            IdentityMappingRuleType rule)
        {
            ServiceResult retVal = StatusCodes.Good;

            // The rule is not validated before removal; only the role lookup can fail up front.
            RoleState roleState = GetRoleState(roleId);
            if (roleState == null)
            {
                retVal = ServiceResult.Create(StatusCodes.BadInvalidArgument,
                    "RemoveIdentityFromRoleState error: Cannot remove rule because" +
                    " provided objectId is not a RoleState");
            }
            else if (roleState.Identities.Value != null)
            {
                // The existence check makes removing an absent rule return BadInvalidArgument,
                // while a null Identities value skips both branches and returns Good.
                if (Array.FindIndex(roleState.Identities.Value, val => val != null && val.IsEqual(rule)) != -1)
                {
                    // Where keeps only non-null entries not equal to the rule, so every equal copy
                    // and any null entry go; for example, [A, null, B] minus A stores [B].
                    roleState.Identities.Value = roleState.Identities.Value.Where(
                        var => var != null && !var.IsEqual(rule)).ToArray();
                }
                else
                {
                    retVal = ServiceResult.Create(StatusCodes.BadInvalidArgument,
                        "RemoveIdentityFromRoleState error: Cannot remove rule because" +
                        " {0} criteriaType: {1} because does not exist.", rule.Criteria, rule.CriteriaType);
                }
            }
            if (ServiceResult.IsBad(retVal))
            {
                Utils.Trace("RoleStateHelper.RemoveIdentityFromRoleState: {0}", retVal.LocalizedText);
            }
            return retVal;
        }

        /// <summary>
        /// Removing an application from a role state
        /// </summary>
        /// <param name="roleId">The nodeId of the role</param>
        /// <param name="applicationUri">The application Uri of the application to remove</param>
        /// <returns>The results of the change</returns>
        public ServiceResult RemoveApplicationFromRoleState(
            NodeId roleId,
            string applicationUri)
        {
            ServiceResult retVal = StatusCodes.Good;

            RoleState roleState = GetRoleState(roleId);
            if (roleState == null)
            {
                retVal = ServiceResult.Create(StatusCodes.BadInvalidArgument,
                    "RemoveApplicationFromRoleState error: Cannot remove application" +
                    " {0} because provided objectId is not a RoleState", applicationUri);
            }
            else if (roleState.Applications.Value != null)
            {
                // Unlike identity removal, an absent URI or a null array still returns Good;
                // ["u1", "u2"] minus "u3" stores a new array equal to the old one, minus any
                // nulls.
                roleState.Applications.Value = roleState.Applications.Value.Where(
                    var => var != null && !var.Equals(applicationUri)).ToArray();
            }
            if (ServiceResult.IsBad(retVal))
            {
                Utils.Trace("RoleStateHelper.RemoveApplicationFromRoleState: {0}", retVal.LocalizedText);
            }
            return retVal;
        }

        /// <summary>
        /// Removing an endpoint from a role state
        /// </summary>
        /// <param name="roleId">The nodeId of the role</param>
        /// <param name="endpoint">The endpoint to remove</param>
        /// <returns>The results of the change</returns>
        public ServiceResult RemoveEndpointFromRoleState(
            NodeId roleId,
            EndpointType endpoint)
        {
            ServiceResult retVal = StatusCodes.Good;

            RoleState roleState = GetRoleState(roleId);
            if (roleState == null)
            {
                retVal = ServiceResult.Create(StatusCodes.BadInvalidArgument,
                    "RemoveEndpointFromRoleState error: Cannot remove endpoint" +
                    " {0} because provided objectId is not a RoleState", endpoint.EndpointUrl);
            }
            else if (roleState.Endpoints.Value != null)
            {
                // Filters by IsEqual and drops null entries; removing an endpoint that is not
                // present still returns Good.
                roleState.Endpoints.Value = roleState.Endpoints.Value.Where(
                    var => var != null && !var.IsEqual(endpoint)).ToArray();
            }
            if (ServiceResult.IsBad(retVal))
            {
                Utils.Trace("RoleStateHelper.RemoveEndpointFromRoleState: {0}", retVal.LocalizedText);
            }
            return retVal;
        }

        /// <summary>
        /// Sets the exclusion of a list of applications for the rolestate
        /// </summary>
        /// <param name="roleId">The nodeId of the role</param>
        /// <param name="exclude">Whether or not to exclude the application list set for this role</param>
        /// <returns>The results of the change</returns>
        public ServiceResult SetExcludeApplications(
            NodeId roleId,
            bool exclude)
        {
            ServiceResult retVal = StatusCodes.Good;

            RoleState roleState = GetRoleState(roleId);
            if (roleState == null)
            {
                retVal = ServiceResult.Create(StatusCodes.BadInvalidArgument,
                    "ExcludeApplications error: Cannot set ApplicationsExclude to {0}" +
                    " , because provided objectId is not a RoleState", exclude);
            }
            else
            {
                // Only the flag changes; the Applications array is kept as it is.
                roleState.ApplicationsExclude.Value = exclude;
            }
            if (ServiceResult.IsBad(retVal))
            {
                Utils.Trace("RoleStateHelper.SetExcludeApplications: {0}", retVal.LocalizedText);
            }
            return retVal;
        }

        /// <summary>
        /// Sets the exclusion of endpoints list of the rolestate
        /// </summary>
        /// <param name="roleId">The nodeId of the role</param>
        /// <param name="exclude">Whether or not to exclude the endpoint list set for this role</param>
        /// <returns>The results of the change</returns>
        public ServiceResult SetExcludeEndpoints(
            NodeId roleId,
            bool exclude)
        {
            ServiceResult retVal = StatusCodes.Good;

            RoleState roleState = GetRoleState(roleId);
            if (roleState == null)
            {
                retVal = ServiceResult.Create(StatusCodes.BadInvalidArgument,
                    "ExcludeEndpoints error: Cannot set EndpointsExclude to {0}" +
                    " , because provided objectId is not a RoleState", exclude);
            }
            else
            {
                // Only the flag changes; the Endpoints array is kept as it is.
                roleState.EndpointsExclude.Value = exclude;
            }
            if (ServiceResult.IsBad(retVal))
            {
                Utils.Trace("RoleStateHelper.SetExcludeEndpoints: {0}", retVal.LocalizedText);
            }
            return retVal;
        }

        /// <summary>
        /// The as cast returns null both when no node has this id and when the node is not a
        /// RoleState, and every caller reports both cases as BadInvalidArgument.
        /// </summary>
        private RoleState GetRoleState(NodeId roleNodeId)
        {
            return m_server.NodeManager.ConfigurationNodeManager.FindNodeInAddressSpace(roleNodeId) as RoleState;
        }
    }
}
