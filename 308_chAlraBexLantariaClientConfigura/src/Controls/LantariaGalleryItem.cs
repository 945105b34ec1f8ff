/*
 * Shows one configurator node as a gallery entry: its icon, its name in bold and its type name in
 * italic below. The name is bound through IBindable. Each Value push rebuilds the HTML label text
 * and ignores the value passed in. A context menu is built on first use and lists the node's
 * parent's children with all their descendants. Choosing another node in the menu closes the menu
 * and activates that node. Dispose unbinds the name, leaves the static activation event and tears
 * down the menu.
 */
using System;
using Nevron.UI;
using Nevron.UI.WinForm;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Controls.Binding;
using Nevron.UI.WinForm.Controls;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Controls
{
	public class LantariaGalleryItem : NGalleryItem, IBindable
	{
		private readonly IConfiguratorTreeNode m_configurationNode;
		private ContextMenuStrip m_menu;

		public event BindableValueChangedHandler ValueChanged;

		public IConfiguratorTreeNode ConfigurationNode
		{
			get
			{
				return m_configurationNode;
			}
		}

		/// <summary>
		/// Built once on first read and kept until Dispose, so it shows the tree as it was at that
		/// moment.
		/// </summary>
		public ContextMenuStrip Menu
		{
			get
			{
				if (m_menu == null)
				{
					m_menu = this.BuildMenu();
				}
				return m_menu;
			}
		}

		object IBindable.Value
		{
			set
			{
				UpdateText();
			    Invalidate();
			}
		}

		public LantariaGalleryItem(IConfiguratorTreeNode configurationNode)
		{
			m_configurationNode = configurationNode;
			UpdateLabel();
            m_configurationNode.BindName(this);
			ConfiguratorTreeNode.ActivationStateChanged += OnActivationStateChanged;
		}
		
		void IBindable.NotifyType(Type type)
		{
		}
		
		void IBindable.OnUnbind()
		{
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
                m_configurationNode.UnbindName(this);
				ConfiguratorTreeNode.ActivationStateChanged -= OnActivationStateChanged;
				if (m_menu != null)
				{
					foreach (ToolStripItem menuItem in m_menu.Items)
					{
						menuItem.Click -= OnMenuItemClick;
					}
					m_menu.Items.Clear();
					m_menu.Renderer = null;
					m_menu.Dispose();
					m_menu = null;
				}
			}
			base.Dispose(disposing);
		}
		
		private void UpdateText()
		{
			if (Label != null)
			{
				// Name and type name are HTML-escaped before they go into the markup, so markup
				// characters in a name show as text; the tooltip uses the raw name.
				Label.Text = string.Format("<b>{0}</b><br><i>{1}</i>", TextConverter.ToHtmlEntities(m_configurationNode.Name), TextConverter.ToHtmlEntities(m_configurationNode.TypeName));
				Label.TooltipText = m_configurationNode.Name;
			}
		}
		
		private void UpdateLabel()
		{
			NLabelElement label = Label;
			label.Suspend();
			// Fixes the icon at 32 by 32 and lays out image and text from the left as separate
			// parts.
			label.ImageSize = new Nevron.GraphicsCore.NSize(32, 32);
			label.Image = NSystemImages.Application;
			label.ContentAlign = System.Drawing.ContentAlignment.MiddleLeft;
			label.TreatAsOneEntity = false;
			label.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			label.Image = m_configurationNode.Icon;
			UpdateText();
			label.Resume(false);
		}
		
		private void OnActivationStateChanged(object sender, EventArgs e)
		{
			UpdateLabel();
			Invalidate();
		}

		private ContextMenuStrip BuildMenu()
		{
			var menu = new ContextMenuStrip();
			menu.Renderer = new ToolStripProfessionalRenderer(new CustomProfessionalColorTable());
			// Starts from the parent's children, so the top level lists this node and its
			// siblings; this needs a non-null Parent.
			BuildMenu(menu.Items, m_configurationNode.Parent.Children);
			return menu;
		}
		
		/// <summary>
		/// Recurses so that each item holds a submenu of its node's children; leaf nodes get an
		/// empty drop-down.
		/// </summary>
		private void BuildMenu(ToolStripItemCollection collection, IEnumerable<IConfiguratorTreeNode> enumerable)
		{
			foreach (var configurationNode in enumerable)
			{
				var toolStripMenuItem = new ToolStripMenuItem(configurationNode.Name);
				// The entry's own node is listed but gets no Tag or click handler, so choosing it
				// does nothing.
				if (configurationNode != m_configurationNode)
				{
					toolStripMenuItem.Tag = configurationNode;
					toolStripMenuItem.Click += OnMenuItemClick;
				}
				BuildMenu(toolStripMenuItem.DropDownItems, configurationNode.Children);
				collection.Add(toolStripMenuItem);
			}
		}
		
		private static void OnMenuItemClick(object sender, EventArgs e)
		{
			if (sender != null && sender is ToolStripMenuItem && ((ToolStripMenuItem)sender).Tag != null && ((ToolStripMenuItem)sender).Tag is IConfiguratorTreeNode)
			{
				ToolStripItem toolStripItem = (ToolStripMenuItem)sender;
				// Walks up from the clicked item to the top-level item, whose Owner is the context
				// menu. For example, a click on a grandchild goes grandchild, then child, then top
				// item, so hiding that owner closes the whole cascade.
				while (toolStripItem.OwnerItem != null)
				{
					toolStripItem = toolStripItem.OwnerItem;
				}
				toolStripItem.Owner.Hide();
				((IConfiguratorTreeNode)((ToolStripMenuItem)sender).Tag).ActivateNode();
			}
		}
		
		private void NotifyValueChanged(BindableValueChangedArgs bindableValueChangedArgs)
		{
			if (ValueChanged != null)
			{
				ValueChanged(this, bindableValueChangedArgs);
			}
		}
	}
}
