/*
 * Changes the passwords of a node's master and admin default users. Callers set the new-password
 * properties and then call Execute, which applies each password only when the current principal
 * holds the matching role for the node's prefix and that password is non-empty.
 */
using System;

using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Nodes;

// ReSharper disable once CheckNamespace
namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.AccessRights
{
    internal class ChangePasswordsHandler
    {
        private readonly IAccessRightsNode m_node;

        public String MasterLevelNewPassword { get; set; }
        public String AdminLevelNewPassword { get; set; }

        /// <summary>
        /// Computed from the node's prefix on every read, so nothing is cached here.
        /// </summary>
        public String LoginUserLevel => AccessRightsUtility.GetUserLevel(m_node.Prefix);

        public ISystemManagerNode Node => m_node;

        public ChangePasswordsHandler(IAccessRightsNode node)
        {
            m_node = node;
        }

        /// <summary>
        /// The two checks are independent of each other, and a null or empty password leaves that
        /// user's password unchanged.
        /// </summary>
        public void Execute()
        {
            if (LantariaPrincipal.IsCurrentInRole(m_node.Prefix, LantariaAccessRightsDefinitions.LantariaRole.Master) && !String.IsNullOrEmpty(MasterLevelNewPassword))
            {
                m_node.ChangePassword(LantariaAccessRightsDefinitions.LantariaDefaultUser.Master.ToString(), MasterLevelNewPassword);
            }

            if (LantariaPrincipal.IsCurrentInRole(m_node.Prefix, LantariaAccessRightsDefinitions.LantariaRole.Admin) && !String.IsNullOrEmpty(AdminLevelNewPassword))
            {
                m_node.ChangePassword(LantariaAccessRightsDefinitions.LantariaDefaultUser.Admin.ToString(), AdminLevelNewPassword);
            }
        }
    }
}
