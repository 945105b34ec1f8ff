// Stand-in for the UI suite's navigation bar (DevExpress.XtraNavBar), splitter and list box controls: a navigation bar is a
// panel that stacks its groups, each a caption button that expands or collapses the group's control container.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraNavBar
{
	public enum NavBarGroupStyle
	{
		Default,
		LargeIconsText,
		SmallIconsText,
		LargeIconsList,
		SmallIconsList,
		ControlContainer
	}

	public enum NavBarViewKind
	{
		Default,
		NavigationPane,
		ExplorerBar,
		SideBar
	}

	public enum NavBarDragDrop
	{
		None,
		Default,
		AllowDrag,
		AllowDrop,
		AllowOutsideDrop
	}

	public class NavBarImageOptions
	{
		public int LargeImageIndex { get; set; } = -1;

		public int SmallImageIndex { get; set; } = -1;
	}

	public enum NavPaneState
	{
		Expanded,
		Collapsed
	}

	public enum SkinExplorerBarViewScrollStyle
	{
		Default,
		ScrollBar
	}

	public class NavBarGroupControlContainer : Panel
	{
	}

	public class NavBarGroup : Component
	{
		private bool m_expanded;

		internal NavBarControl NavBar { get; set; }

		public NavBarGroup()
		{
		}

		public NavBarGroup(string caption)
		{
			Caption = caption;
		}

		public string Caption { get; set; }

		public string Name { get; set; }

		public NavBarGroupStyle GroupStyle { get; set; }

		public NavBarGroupControlContainer ControlContainer { get; set; }

		public int GroupClientHeight { get; set; }

		public bool NavigationPaneVisible { get; set; } = true;

		public NavBarImageOptions ImageOptions { get; } = new NavBarImageOptions();

		public bool Expanded
		{
			get { return m_expanded; }
			set
			{
				m_expanded = value;
				NavBar?.ArrangeGroups();
			}
		}
	}

	public class NavBarGroupCollection : Collection<NavBarGroup>
	{
		private readonly NavBarControl m_navBar;

		internal NavBarGroupCollection(NavBarControl navBar)
		{
			m_navBar = navBar;
		}

		public void AddRange(NavBarGroup[] groups)
		{
			foreach (NavBarGroup group in groups)
			{
				Add(group);
			}
		}

		protected override void InsertItem(int index, NavBarGroup item)
		{
			item.NavBar = m_navBar;
			base.InsertItem(index, item);
			m_navBar.ArrangeGroups();
		}

		protected override void RemoveItem(int index)
		{
			this[index].NavBar = null;
			base.RemoveItem(index);
			m_navBar.ArrangeGroups();
		}

		protected override void ClearItems()
		{
			foreach (NavBarGroup group in this)
			{
				group.NavBar = null;
			}
			base.ClearItems();
			m_navBar.ArrangeGroups();
		}
	}

	public class OptionsNavPane
	{
		private readonly NavBarControl m_navBar;
		private NavPaneState m_navPaneState;

		internal OptionsNavPane(NavBarControl navBar)
		{
			m_navBar = navBar;
		}

		public int ExpandedWidth { get; set; }

		public bool ShowOverflowButton { get; set; }

		public bool ShowOverflowPanel { get; set; }

		public bool ShowSplitter { get; set; }

		public NavPaneState NavPaneState
		{
			get { return m_navPaneState; }
			set
			{
				m_navPaneState = value;
				m_navBar.ArrangeGroups();
			}
		}
	}

	public class NavBarControl : Panel, ISupportInitialize
	{
		private bool m_initializing;

		public NavBarControl()
		{
			Groups = new NavBarGroupCollection(this);
			OptionsNavPane = new OptionsNavPane(this);
			AutoScroll = true;
		}

		public NavBarGroupCollection Groups { get; }

		public OptionsNavPane OptionsNavPane { get; }

		public NavBarGroup ActiveGroup { get; set; }

		public NavBarViewKind PaintStyleKind { get; set; }

		public SkinExplorerBarViewScrollStyle SkinExplorerBarViewScrollStyle { get; set; }

		public int NavigationPaneGroupClientHeight { get; set; }

		public object LargeImages { get; set; }

		public object SmallImages { get; set; }

		public NavBarDragDrop DragDropFlags { get; set; }

		public void BeginInit()
		{
			m_initializing = true;
		}

		public void EndInit()
		{
			m_initializing = false;
			ArrangeGroups();
		}

		internal void ArrangeGroups()
		{
			if (m_initializing)
			{
				return;
			}

			SuspendLayout();
			foreach (Control control in Controls.Cast<Control>().Where(c => c.Tag is NavBarGroup).ToArray())
			{
				Controls.Remove(control);
				control.Dispose();
			}

			bool collapsed = PaintStyleKind == NavBarViewKind.NavigationPane && OptionsNavPane.NavPaneState == NavPaneState.Collapsed;
			int top = 0;
			foreach (NavBarGroup group in Groups)
			{
				if (PaintStyleKind != NavBarViewKind.NavigationPane || group.NavigationPaneVisible)
				{
					Button header = new Button
					{
						Text = group.Caption ?? string.Empty,
						Tag = group,
						FlatStyle = FlatStyle.Flat,
						TextAlign = ContentAlignment.MiddleLeft,
						Location = new Point(0, top),
						Size = new Size(ClientSize.Width, 22),
						Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right
					};
					NavBarGroup clickedGroup = group;
					header.Click += (sender, e) => clickedGroup.Expanded = !clickedGroup.Expanded;
					Controls.Add(header);
					top += header.Height;
				}

				NavBarGroupControlContainer container = group.ControlContainer;
				if (container == null)
				{
					continue;
				}

				if (!Controls.Contains(container))
				{
					Controls.Add(container);
				}

				bool visible = !collapsed && (group.Expanded || (PaintStyleKind == NavBarViewKind.NavigationPane && !group.NavigationPaneVisible));
				container.Visible = visible;
				if (visible)
				{
					int height = group.GroupClientHeight > 0 ? group.GroupClientHeight : (PaintStyleKind == NavBarViewKind.NavigationPane ? Math.Max(ClientSize.Height - top, 0) : container.Height);
					container.Location = new Point(0, top);
					container.Size = new Size(ClientSize.Width, height);
					container.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
					top += height;
				}
			}
			ResumeLayout(true);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			ArrangeGroups();
		}
	}
}

namespace DevExpress.XtraEditors
{
	public class SplitterControl : Splitter
	{
	}

	public class ListBoxControl : ListBox
	{
	}
}
