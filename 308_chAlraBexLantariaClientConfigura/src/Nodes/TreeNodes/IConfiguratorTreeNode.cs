using Nevron.UI.WinForm.Controls;
using System;
using System.Drawing;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Utils.Interfaces;
using ch.AlraBex.Lantaria.Controls.Binding;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes
{
    /// <summary>
    /// A pattern for an element of the navigation tree. The element can be hierarchical or a custom node.
    /// </summary>
    public interface IConfiguratorTreeNode : IGroupNode, IDisposable
    {
        /// <summary>
        /// Occurs when a child was added.
        /// </summary>
        event EventHandler<EventArgs<IConfiguratorTreeNode>> ChildAdded;

        /// <summary>
        /// Occurs when a child was removed.
        /// </summary>
        event EventHandler<EventArgs<IConfiguratorTreeNode>> ChildRemoved;

        /// <summary>
        /// Occurs when a child was moved.
        /// </summary>
        event EventHandler ChildSorted;

        /// <summary>
        /// Occurs when node is going to be updated by "BindName" method.
        /// </summary>
        event EventHandler NameUpdated;

        /// <summary>
        /// Occurs when node is going to be deleted by "Delete" method.
        /// </summary>
        event EventHandler NodeDeleting;

        #region Basic

        /// <summary>
        /// Gets the name which will be shown in the navigation panel.
        /// </summary>
        /// <value>The name of the node.</value>
        string Name { get; }

        /// <summary>
        /// Gets the type name of the node.
        /// </summary>
        string TypeName { get; }

        /// <summary>
        /// Gets the icon associated with this node implementation.
        /// </summary>
        /// <value>The icon of this instance.</value>
        Image Icon { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is initially expanded.
        /// </summary>
        /// <value><see langword="true"/> if this instance is initially expanded; otherwise, <see langword="false"/>.</value>
        bool IsExpandedByDefault { get; }

        /// <summary>
        /// Gets a value indicating whether this instance can be copied.
        /// </summary>
        /// <value><see langword="true"/> if this instance can be copied; otherwise, <see langword="false"/>.</value>
        bool CanCopy { get; }

        /// <summary>
        /// Gets a value indicating whether this instance can be pasted.
        /// </summary>
        /// <value><see langword="true"/> if this instance can be pasted; otherwise, <see langword="false"/>.</value>
        bool CanPaste { get; }

        /// <summary>
        /// Gets a value indicating whether this instance can be deleted.
        /// </summary>
        /// <value><see langword="true"/> if this instance can be deleted; otherwise, <see langword="false"/>.</value>
        bool CanDelete { get; }

        /// <summary>
        /// Actions displayed in context menu taken from configurator loaders.
        /// </summary>
        NCommandContext[] CustomCommandContexts { get; }

        /// <summary>
        /// Gets the current configuration view.
        /// </summary>
        /// <value>The current configuration view.</value>
        ConfigurationView View { get; }

        /// <summary>
        /// Gets the parent node containing this node.
        /// </summary>
        /// <value>The parent instance.</value>
        new IConfiguratorTreeNode Parent { get; }

        /// <summary>
        /// Gets the child nodes contained in this node.
        /// </summary>
        /// <value>The children of this instance.</value>
        new IConfiguratorTreeNode[] Children { get; }

        #endregion

        /// <summary>
        /// Gets the type of the document connected to this node.
        /// </summary>
        /// <remarks>For <see langword="null"/>, the document will not be shown.</remarks>
        string DocumentTypeKey { get; }

        /// <summary>
        /// Makes this node the active one in the navigation tree, for example to show its document.
        /// </summary>
        void ActivateNode();

        /// <summary>
        /// Binds the name of the specified <paramref name="control" /> to the node.
        /// </summary>
        /// <param name="control">The control to bind with.</param>
        void BindName(IBindable control);

        /// <summary>
        /// Unbinds the name of the specified <paramref name="control" /> to the node.
        /// </summary>
        /// <param name="control">The control to bind with.</param>
        void UnbindName(IBindable control);

        /// <summary>
        /// Returns the document client.
        /// </summary>
        /// <returns>The document client.</returns>
        ConfiguratorDocumentClientControl CreateDocumentClient();

        /// <summary>
        /// Executes the copy operation on the configuration object.
        /// </summary>
        void Copy();

        /// <summary>
        /// Executes the paste action.
        /// </summary>
        /// <returns><see langword="true"/> if an actual modification took place; otherwise, <see langword="false"/></returns>
        bool Paste();

        /// <summary>
        /// Executes the remove action.
        /// </summary>
        void Delete();

        /// <summary>
        /// Update can execute for nodes
        /// </summary>
        void UpdateCanExecute();
    }
}
