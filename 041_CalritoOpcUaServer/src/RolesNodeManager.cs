using System;
using System.Collections.Generic;
using System.Numerics;
using Opc.Ua;
using Opc.Ua.Bindings;
using Opc.Ua.Server;

namespace Calrito.Opc.Ua.Server
{
    /// <summary>
    /// Node manager that attaches the handlers for the role management methods
    /// </summary>
    /// <seealso cref="Opc.Ua.Server.NodeManager" />
    public class RolesNodeManager : NodeManager
    {

        /// <summary>
        /// Stays null until SetRoleStateHelper is called. Until then, every role edit handler
        /// returns BadNotImplemented.
        /// </summary>
        private IRoleStateHelper m_roleStateHelper;

        /// <summary>
        /// Initializes a new instance of the <see cref="RolesNodeManager"/> class.
        /// </summary>
        /// <param name="server">The server.</param>
        /// <param name="configuration">The configuration.</param>
        public RolesNodeManager(
            IServerInternal server,
            ApplicationConfiguration configuration)
        : base(server, configuration, Namespaces.OpcUa)
        {

        }

        #region Internal Methods

        /// <summary>
        /// Sets the <see cref="IRoleStateHelper"/>.
        /// </summary>
        /// <param name="roleStateHelper">The <see cref="RoleStateHelper"/> instance to be assigned.</param>
        internal void SetRoleStateHelper(IRoleStateHelper roleStateHelper)
        {
            m_roleStateHelper = roleStateHelper;
        }
        #endregion

        #region INodeManager Members

        /// <summary>
        /// Attaches the method call handlers to the role set and to the well known roles
        /// before loading the predefined nodes.
        /// </summary>
		protected override NodeStateCollection LoadPredefinedNodes(ISystemContext context)
		{
			// The handlers are attached only if the RoleSet node is already in the address space.
			// If it is not found, it is skipped without an error.
			var roleSetState = FindNodeInAddressSpace(ObjectIds.Server_ServerCapabilities_RoleSet) as RoleSetState;
			if (roleSetState != null)
			{
				roleSetState.AddRole.OnCall = new AddRoleMethodStateMethodCallHandler(AddRoleCallHandler);
				roleSetState.RemoveRole.OnCall = new RemoveRoleMethodStateMethodCallHandler(RemoveRoleCallHandler);
			}

			// The well-known roles that get the identity, application and endpoint handlers. Any
			// other RoleState node gets none from this list.
			List<NodeId> roleNodeIds = new List<NodeId>(){
                ObjectIds.WellKnownRole_Anonymous,
                ObjectIds.WellKnownRole_AuthenticatedUser,
                ObjectIds.WellKnownRole_ConfigureAdmin,
                ObjectIds.WellKnownRole_Engineer,
                ObjectIds.WellKnownRole_Observer,
                ObjectIds.WellKnownRole_Operator,
                ObjectIds.WellKnownRole_SecurityAdmin,
                ObjectIds.WellKnownRole_Supervisor};

			foreach (var id in roleNodeIds)
			{
				// A role node that is absent or of another type is skipped, with no error.
				var roleState = FindNodeInAddressSpace(id) as RoleState;

				if (roleState != null)
				{
					roleState.AddIdentity.OnCall = new AddIdentityMethodStateMethodCallHandler(AddIdentityCallHandler);
					roleState.AddApplication.OnCall = new AddApplicationMethodStateMethodCallHandler(AddApplicationCallHandler);
					roleState.AddEndpoint.OnCall = new AddEndpointMethodStateMethodCallHandler(AddEndpointCallHandler);
					roleState.RemoveIdentity.OnCall = new RemoveIdentityMethodStateMethodCallHandler(RemoveIdentityCallHandler);
					roleState.RemoveApplication.OnCall = new RemoveApplicationMethodStateMethodCallHandler(RemoveApplicationCallHandler);
					roleState.RemoveEndpoint.OnCall = new RemoveEndpointMethodStateMethodCallHandler(RemoveEndpointCallHandler);
				}
			}

			// The base load runs after the handlers are attached, as the summary states.
			return base.LoadPredefinedNodes(context);
		}

		/// <summary>
		/// Method stub for adding a Role
		/// </summary>
		/// <param name="context">Context</param>
		/// <param name="method">Referenced method</param>
		/// <param name="objectId">Parent Role</param>
		/// <param name="roleName">Role Name to be added</param>
		/// <param name="namespaceUri">Namespace of role name to be added</param>
		/// <param name="roleNodeId">Output nodeId of newly added role</param>
		/// <returns>Status of Invoked event</returns>
		protected virtual ServiceResult AddRoleCallHandler(
            ISystemContext context,
            MethodState method,
            NodeId objectId,
            string roleName,
            string namespaceUri,
            ref NodeId roleNodeId)
        {
            // Adding roles is not supported here. A derived manager has to override this to allow
            // it.
            return StatusCodes.BadNotSupported;
        }

        /// <summary>
        /// Method stub for removing a Role
        /// </summary>
        /// <param name="context">Context></param>
        /// <param name="method">Method State</param>
        /// <param name="objectId">Parent Role</param>
        /// <param name="roleNodeId">NodeId of the role to be removed</param>
        /// <returns>Status of Invoked event</returns>
        protected virtual ServiceResult RemoveRoleCallHandler(
            ISystemContext context,
            MethodState method,
            NodeId objectId,
            NodeId roleNodeId)
        {
            // Removing roles is not supported here either. A derived manager has to override this
            // as well.
            return StatusCodes.BadNotSupported;
        }

        /// <summary>
        /// Call event to add an Identity
        /// </summary>
        /// <param name="context">Context</param>
        /// <param name="method">Referenced Method</param>
        /// <param name="objectId">NodeId of parent Role</param>
        /// <param name="rule">Rule of Identity to be added</param>
        /// <returns>Results of Event</returns>
        private ServiceResult AddIdentityCallHandler(
            ISystemContext context,
            MethodState method,
            NodeId objectId,
            IdentityMappingRuleType rule)
        {
            // This return happens before the access check and before auditing, so no audit event
            // is raised for it.
            if (m_roleStateHelper == null)
            {
                return StatusCodes.BadNotImplemented;
            }

            // The access check runs before the helper changes anything on the role.
            Server.NodeManager.ConfigurationNodeManager.HasApplicationSecureAdminAccess(context);

            ServiceResult retVal = m_roleStateHelper.AddIdentityToRoleState(objectId, rule);

            // An audit event is raised for both success and failure. The last argument carries the
            // outcome, and the rule is passed as the single input argument.
            AuditEvents.ReportAuditRoleMappingRuleChangedEvent(Server, context, objectId, method, new object[] { rule }, ServiceResult.IsGood(retVal));

            return retVal;
        }

        /// <summary>
        /// Call event to add an Application
        /// </summary>
        /// <param name="context">Context</param>
        /// <param name="method">Referenced Method</param>
        /// <param name="objectId">NodeId of parent Role</param>
        /// <param name="applicationUri">Applciation Uri of Application to add</param>
        /// <returns>Results of Event</returns>
        private ServiceResult AddApplicationCallHandler(
            ISystemContext context,
            MethodState method,
            NodeId objectId,
            string applicationUri)
        {
            if (m_roleStateHelper == null)
            {
                return StatusCodes.BadNotImplemented;
            }
            // The same order as the identity handler is kept: access check, then the change, then
            // the audit.
            Server.NodeManager.ConfigurationNodeManager.HasApplicationSecureAdminAccess(context);

            ServiceResult retVal = m_roleStateHelper.AddApplicationToRoleState(objectId, applicationUri);

            // The URI is audited exactly as it was received, including when the helper refused it.
            AuditEvents.ReportAuditRoleMappingRuleChangedEvent(Server, context, objectId, method, new object[] { applicationUri }, ServiceResult.IsGood(retVal));

            return retVal;
        }

        /// <summary>
        /// Call event to add an Endpoint
        /// </summary>
        /// <param name="context">Context</param>
        /// <param name="method">Referenced Method</param>
        /// <param name="objectId">NodeId of parent Role</param>
        /// <param name="endpoint">Endpoint type to add</param>
        /// <returns>Results of Event</returns>
        private ServiceResult AddEndpointCallHandler(
            ISystemContext context,
            MethodState method,
            NodeId objectId,
            EndpointType endpoint)
        {
            if (m_roleStateHelper == null)
            {
                return StatusCodes.BadNotImplemented;
            }
            Server.NodeManager.ConfigurationNodeManager.HasApplicationSecureAdminAccess(context);

            ServiceResult retVal = m_roleStateHelper.AddEndpointToRoleState(objectId, endpoint);

            // The audit records the endpoint object that was passed in, whether or not it was
            // added.
            AuditEvents.ReportAuditRoleMappingRuleChangedEvent(Server, context, objectId, method, new object[] { endpoint }, ServiceResult.IsGood(retVal));

            return retVal;
        }

        /// <summary>
        /// Call event to remove an Identity
        /// </summary>
        /// <param name="context">Context</param>
        /// <param name="method">Referenced Method</param>
        /// <param name="objectId">NodeId of parent Role</param>
        /// <param name="rule">Rule of Identity to remove</param>
        /// <returns>Results of Event</returns>
        private ServiceResult RemoveIdentityCallHandler(
            ISystemContext context,
            MethodState method,
            NodeId objectId,
            IdentityMappingRuleType rule)
        {
            if (m_roleStateHelper == null)
            {
                return StatusCodes.BadNotImplemented;
            }
            Server.NodeManager.ConfigurationNodeManager.HasApplicationSecureAdminAccess(context);

            ServiceResult retVal = m_roleStateHelper.RemoveIdentityFromRoleState(objectId, rule);

            // The audit is raised even when the rule was not present and the removal failed.
            AuditEvents.ReportAuditRoleMappingRuleChangedEvent(Server, context, objectId, method, new object[] { rule }, ServiceResult.IsGood(retVal));

            return retVal;
        }

        /// <summary>
        /// Call event to remove an Application
        /// </summary>
        /// <param name="context">Context</param>
        /// <param name="method">Referenced Method</param>
        /// <param name="objectId">NodeId of parent Role</param>
        /// <param name="applicationUri">Application Uri to remove</param>
        /// <returns>Results of Event</returns>
        private ServiceResult RemoveApplicationCallHandler(
            ISystemContext context,
            MethodState method,
            NodeId objectId,
            string applicationUri)
        {
            if (m_roleStateHelper == null)
            {
                return StatusCodes.BadNotImplemented;
            }
            Server.NodeManager.ConfigurationNodeManager.HasApplicationSecureAdminAccess(context);

            ServiceResult retVal = m_roleStateHelper.RemoveApplicationFromRoleState(objectId, applicationUri);

            // Because removing an absent URI returns Good, this audit then reports success.
            AuditEvents.ReportAuditRoleMappingRuleChangedEvent(Server, context, objectId, method, new object[] { applicationUri }, ServiceResult.IsGood(retVal));

            return retVal;
        }

        /// <summary>
        /// Call event to remove an Endpoint
        /// </summary>
        /// <param name="context">Context</param>
        /// <param name="method">Referenced Method</param>
        /// <param name="objectId">NodeId of parent Role</param>
        /// <param name="endpoint">Endpoint to remove</param>
        /// <returns>Results of Event</returns>
        private ServiceResult RemoveEndpointCallHandler(
            ISystemContext context,
            MethodState method,
            NodeId objectId,
            EndpointType endpoint)
        {
            if (m_roleStateHelper == null)
            {
                return StatusCodes.BadNotImplemented;
            }
            Server.NodeManager.ConfigurationNodeManager.HasApplicationSecureAdminAccess(context);

            ServiceResult retVal = m_roleStateHelper.RemoveEndpointFromRoleState(objectId, endpoint);

            // The audit outcome follows the helper's result, which is Good even when no endpoint
            // matched.
            AuditEvents.ReportAuditRoleMappingRuleChangedEvent(Server, context, objectId, method, new object[] { endpoint }, ServiceResult.IsGood(retVal));

            return retVal;
        }
        #endregion
    }
}
