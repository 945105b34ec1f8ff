/*
 * Abstract tree node action whose caption comes from a shared resource, so subclasses only supply
 * a guid.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.TreeNodeActions
{
    internal abstract class ConfigureModuleTreeNodeAction : BaseConfiguratorTreeNodeAction
    {
        public override string Text
        {
            get
            {
                // Read from the Dms resources on each access, so every subclass shows the same
                // caption.
                return global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ConfigureModuleTreeNodeAction_Text;
            }
        }

        /// <summary>
        /// Subclasses pass their guid, and a fixed false goes to the base.
        /// </summary>
        protected ConfigureModuleTreeNodeAction(string guid)
            : base(guid, false)
        {
        }
    }
}
