using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using Image = System.Drawing.Image;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions
{
    /// <summary>
    /// A pattern for an action that can be performed on a configurator tree node.
    /// </summary>
    public interface IConfiguratorTreeNodeAction : IEquatable<IConfiguratorTreeNodeAction>
    {
        /// <summary>
        /// Gets a value indicating whether this action changes the configuration.
        /// </summary>
        bool ChangeConfiguration { get; }

        /// <summary>
        /// Gets the text of the action.
        /// </summary>
        string Text { get; }

        /// <summary>
        /// Gets the icon of the action.
        /// </summary>
        Image Icon { get; }

        /// <summary>
        /// Gets the sort index of the action.
        /// </summary>
        int SortIndex { get; }

        /// <summary>
        /// Executes the action on the specified node.
        /// </summary>
        /// <param name="owner">The owner window.</param>
        /// <param name="node">The node to execute the action on.</param>
        void Execute(IWin32Window owner, IConfiguratorTreeNode node);

        /// <summary>
        /// Determines whether the action can be executed.
        /// </summary>
        /// <returns><see langword="true"/> if the action can be executed; otherwise, <see langword="false"/>.</returns>
        bool CanExecute();
    }

    /// <summary>
    /// A pattern for an action handler that is invoked when the <see cref="NewChildTreeNodeAction" /> action is performed.
    /// </summary>
    public delegate IConfiguratorTreeNode NewChildTreeNodeActionHandler(NewChildTreeNodeAction sender, IWin32Window guiOwner, IConfiguratorTreeNode parentNode,
        IConfiguratorTreeFactory factory);

    /// <summary>
    /// A pattern for an action handler that is invoked when the <see cref="NewChildTreeNodeAction" /> action is performed (paste).
    /// </summary>
    public delegate IConfiguratorTreeNode PasteChildTreeNodeActionHandler(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentNode,
        IConfigurationNode configurationNode, IConfiguratorTreeFactory factory);
}
