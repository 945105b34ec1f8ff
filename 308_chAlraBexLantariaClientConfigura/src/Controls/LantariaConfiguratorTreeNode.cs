/*
 * Shows one configurator node as an item in the tree view and keeps the item in step with that
 * node. The constructor binds the node's name to this item through IBindable, whose Value setter
 * rebuilds Text. It also subscribes to the node's child-added, child-removed, child-sorted and
 * name-updated events and to the static activation-state event. Dispose undoes each subscription.
 * New children are built by the supplied builder delegate, and the children are sorted again.
 * Removed children are found by reference match on ConfiguratorNode, then deselected, removed and
 * disposed. Copy, paste and delete rights come from the wrapped node.
 */
using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.DalneTorsCommon.Controls;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Properties;
using ch.AlraBex.Lantaria.Controls.Binding;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Controls
{
	using Resources = ch.AlraBex.Lantaria.Client.Configurator.Common.Properties.Resources;
	public class LantariaConfiguratorTreeNode : LantariaTreeNode, IBindable
	{
		public event BindableValueChangedHandler ValueChanged;

		public IConfiguratorTreeNode ConfiguratorNode
		{
			get;
			set;
		}

		public override bool CanCopy
		{
			get
			{
				return ConfiguratorNode.CanCopy;
			}
		}
		
		public override bool CanCopyToClipboard
		{
			get
			{
				return ConfiguratorNode.CanCopy;
			}
		}
		
		public override bool CanPasteFromClipboard
		{
			get
			{
				return ConfiguratorNode.CanPaste;
			}
		}
		
		public override bool CanDelete
		{
			get
			{
				return ConfiguratorNode.CanDelete;
			}
		}

		/// <summary>
		/// Ignores the incoming value and reads the name from the node. A name equal to the no-name
		/// resource is shown as the type name followed by that no-name text in parentheses.
		/// </summary>
		object IBindable.Value
		{
			set
			{
				string name = ConfiguratorNode.Name;
				if (name == Resources.Str_NoName)
				{
					name = ConfiguratorNode.TypeName + " (" + Resources.Str_NoName + ")";
				}
				Text = name;
			}
		}

		/// <summary>
		/// Both arguments are required; a null one throws ArgumentNullException before any binding
		/// or subscription happens.
		/// </summary>
		public LantariaConfiguratorTreeNode(IConfiguratorTreeNode configurationNode, ConfiguratorTreeNodeBuilder treeNodeBuilder)
		{
			if (configurationNode == null)
			{
				throw new ArgumentNullException("configurationNode");
			}
			
			if (treeNodeBuilder == null)
			{
				throw new ArgumentNullException("treeNodeBuilder");
			}
			
			ConfiguratorNode = configurationNode;
			_treeNodeBuilder = treeNodeBuilder;
			ConfiguratorNode.BindName(this);
			Image = ConfiguratorNode.Icon;
			ConfiguratorNode.ChildAdded += OnConfiguratorNodeChildAdded;
			ConfiguratorNode.ChildRemoved += OnConfiguratorNodeChildRemoved;
			ConfiguratorNode.ChildSorted += OnConfiguratorNodeChildSorted;
			ConfiguratorNode.NameUpdated += OnNameUpdated;
			Tag = ConfiguratorNode;
			// A static event holds this instance through its handler until Dispose removes it.
			ConfiguratorTreeNode.ActivationStateChanged += OnActivationStateChanged;
		}
		
		public override void CopyToClipboard()
		{
			ConfiguratorNode.Copy();
		}
		
		public override bool PasteFromCliboard()
		{
			return ConfiguratorNode.Paste();
		}
		
		void IBindable.NotifyType(System.Type type)
		{
		}
		
		void IBindable.OnUnbind()
		{
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				ConfiguratorTreeNode.ActivationStateChanged -= OnActivationStateChanged;
				if (ConfiguratorNode != null)
				{
					IConfiguratorTreeNode configuratorNode = ConfiguratorNode;
					// ConfiguratorNode is cleared before detaching, through a local copy, so a
					// second Dispose finds null and skips this block.
					ConfiguratorNode = null;
					configuratorNode.ChildRemoved -= OnConfiguratorNodeChildRemoved;
					configuratorNode.ChildAdded -= OnConfiguratorNodeChildAdded;
					configuratorNode.ChildSorted -= OnConfiguratorNodeChildSorted;
					configuratorNode.NameUpdated -= OnNameUpdated;
					configuratorNode.UnbindName(this);
				}
			}
			base.Dispose(disposing);
		}

		private void OnConfiguratorNodeChildAdded(object sender, EventArgs<IConfiguratorTreeNode> e)
		{
			// The builder may return null, and then no child item is added.
			var lantariaConfiguratorTreeNode = _treeNodeBuilder(e.Data);
			if (lantariaConfiguratorTreeNode != null)
			{
				this.Nodes.Add(lantariaConfiguratorTreeNode);
				// The whole child list is sorted again after each single add.
				this.Nodes.Sort(new TreeItemComparer(new StandardSortComparer(), true), true);
			}
		}
		
		private void OnConfiguratorNodeChildSorted(object sender, EventArgs e)
		{
			this.Nodes.Sort(new TreeItemComparer(new StandardSortComparer(), true), true);
		}
		
		private void OnNameUpdated(object sender, EventArgs e)
		{
			// Dropping and re-creating the name binding is how the item follows a rename; Text is
			// only set in the IBindable Value setter.
			ConfiguratorNode.UnbindName(this);
			ConfiguratorNode.BindName(this);
		}
		
		private void OnConfiguratorNodeChildRemoved(object sender, EventArgs<IConfiguratorTreeNode> e)
		{
			LantariaConfiguratorTreeNode child = null;
			// Only the first child whose ConfiguratorNode is the same instance as the removed node
			// is taken out.
			foreach (var node in this.Nodes)
			{
				var lantariaConfiguratorTreeNode = node as LantariaConfiguratorTreeNode;
				if (lantariaConfiguratorTreeNode != null && lantariaConfiguratorTreeNode.ConfiguratorNode == e.Data)
				{
					child = lantariaConfiguratorTreeNode;
					break;
				}
			}
			if (child != null)
			{
				// The child is deselected before it is removed and disposed.
				if (child.Selected)
				{
					child.Selected = false;
				}
				this.Nodes.Remove(child);
				child.Dispose();
			}
		}
		
		[Obsolete("This method is used in a quick and dirty solution to have the dynamic update of the active state in the Configurator trees.")]
		private void OnActivationStateChanged(object sender, EventArgs e)
		{
			// Any exception from reading the icon or refreshing is logged and not rethrown, so it
			// does not escape this static event handler.
			try
			{
				Image = ConfiguratorNode.Icon;
				Refresh();
			}
			catch (Exception exception)
			{
				_logger.Error(exception);
			}
		}

		private static readonly Logger _logger = LoggerProvider.GetLogger("LantariaConfiguratorTreeNode");
		private readonly ConfiguratorTreeNodeBuilder _treeNodeBuilder;
	}
}
