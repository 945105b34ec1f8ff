using System;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Nodes;
using ch.AlraBex.Lantaria.Controls;


namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions.Login
{
    /// <summary>
    /// Represents the core working part of the <see cref="LoginAndLogoutAction"/>.
    /// </summary>
    internal class LoginAndLogoutActionExecuter
    {
        /// <summary>
        /// The node of this action.
        /// </summary>
        private readonly IAccessRightsNode m_node;

        /// <summary>
        /// Initializes a new instance of the <see cref="LoginAndLogoutActionExecuter"/> class.
        /// </summary>
        /// <param name="node">The node this action shall work for.</param>
        public LoginAndLogoutActionExecuter(IAccessRightsNode node)
        {
            m_node = node;
        }


        /// <summary>
        /// Invoked when an attempt to login has been made.
        /// </summary>
        /// <param name="sender">The login control.</param>
        /// <param name="e">Event args holding the logindetails.</param>
        public void OnLoginValidating(object sender, LoginEventArgs e)
        {
            // Starts valid only when details exist; an empty collection stays invalid.
            e.IsValid = e.LoginDetailsCollection.Count > 0;

            foreach (LoginDetails loginDetails in e.LoginDetailsCollection)
            {
                // Details meant for other sources are skipped, and leave the result unchanged.
                if (loginDetails.ValidationSource.Equals(m_node.Prefix))
                {
                    if (loginDetails.IsLogOut)
                    {
                        // A logout never makes the attempt invalid.
                        m_node.Logout();
                    }
                    else
                    {
                        // Combined with AND, so one failed login marks the whole attempt invalid
                        // even if others succeed.
                        e.IsValid &= m_node.TryLogin(loginDetails.UserName, loginDetails.Password);
                    }
                }
            }
        }
    }
}
