/*
 * Keeps one process-wide table from tree node type to the scope document that shows it, filled
 * through Register.
 */
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Scope
{
    public class WinformControlsProvider
    {
        public static Dictionary<ConfigurationTreeNodeType, IScopeDocument> UserControls
        {
            get
            {
                return m_userControls;
            }
        }

        private static readonly Dictionary<ConfigurationTreeNodeType, IScopeDocument> m_userControls = new Dictionary<ConfigurationTreeNodeType, IScopeDocument>();

        public static void Register(ConfigurationTreeNodeType nodeType, IScopeDocument userControl)
        {
            // Dictionary.Add throws if this node type is already registered, so each type can be
            // registered only once.
            m_userControls.Add(nodeType, userControl);
        }
    }
}
