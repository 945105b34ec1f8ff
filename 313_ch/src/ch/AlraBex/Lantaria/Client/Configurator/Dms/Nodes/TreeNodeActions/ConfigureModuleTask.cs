using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes.TreeNodeActions
{
    /// <summary>
    /// Action for the configuration of a module.
    /// </summary>
    internal abstract class ConfigureModuleTask : BaseConfiguratorTreeNodeAction
    {
        /// <summary>
        /// Gets the task name.
        /// </summary>
        /// <value>
        /// The text.
        /// </value>
        public override string Text
        {
            // Looked up on every read rather than stored, so the label follows the resource
            // culture at that moment; subclasses all share this label unless they override Text
            // again.
            get { return Resources.ConfigureModuleTreeNodeAction_Text; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigureModuleTask" /> class.
        /// </summary>
        /// <param name="guid">The guid.</param>
        protected ConfigureModuleTask(string guid)
            : base(guid, false)
        {
        }
    }
}
