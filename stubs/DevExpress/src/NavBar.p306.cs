// Stand-in for DevExpress XtraNavBar and two XtraEditors controls: a navigation bar that shows a button per group and the control container of its active group, the splitter control (a Windows Forms Splitter) and the list box control (a Windows Forms ListBox)
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraNavBar
{
	public enum NavBarDragDrop
	{
		None,
		Default,
		AllowDrag,
		AllowDrop,
		AllowOutsideDrop
	}

	public enum NavBarViewKind
	{
		Default,
		ExplorerBar,
		SideBar,
		NavigationPane
	}

	public enum NavBarGroupStyle
	{
		Default,
		LargeIconsText,
		SmallIconsText,
		LargeIconsList,
		SmallIconsList,
		ControlContainer
	}

	public class NavPaneOptions
	{
		public int ExpandedWidth { get; set; }

		public bool ShowOverflowButton { get; set; } = true;

		public bool ShowOverflowPanel { get; set; } = true;

		public bool ShowSplitter { get; set; } = true;
	}

	public class NavBarImageOptions
	{
		public int LargeImageIndex { get; set; } = -1;

		public int SmallImageIndex { get; set; } = -1;
	}

	public class NavBarGroupControlContainer : Panel
	{
	}

	public class NavBarGroup : Component
	{
		public string Caption { get; set; } = string.Empty;

		public NavBarGroupControlContainer ControlContainer { get; set; }

		public bool Expanded { get; set; }

		public int GroupClientHeight { get; set; }

		public NavBarGroupStyle GroupStyle { get; set; }

		public NavBarImageOptions ImageOptions { get; } = new NavBarImageOptions();

		public string Name { get; set; }
	}

	public class NavBarGroupCollection : Collection<NavBarGroup>
	{
		private readonly NavBarControl m_owner;

		internal NavBarGroupCollection(NavBarControl owner)
		{
			m_owner = owner;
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
			base.InsertItem(index, item);
			m_owner.ArrangeGroups();
		}
	}

	public class NavBarControl : Panel
	{
		private NavBarGroup m_activeGroup;

		private readonly Panel m_buttons = new Panel { Dock = DockStyle.Top, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };

		public NavBarControl()
		{
			Groups = new NavBarGroupCollection(this);
			Controls.Add(m_buttons);
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NavBarGroupCollection Groups { get; }

		public NavBarGroup ActiveGroup
		{
			get { return m_activeGroup; }
			set
			{
				m_activeGroup = value;
				ArrangeGroups();
			}
		}

		public object LargeImages { get; set; }

		public object SmallImages { get; set; }

		public NavPaneOptions OptionsNavPane { get; } = new NavPaneOptions();

		public NavBarViewKind PaintStyleKind { get; set; }

		public NavBarDragDrop DragDropFlags { get; set; }

		internal void ArrangeGroups()
		{
			m_buttons.Controls.Clear();
			for (int i = Groups.Count - 1; i >= 0; i--)
			{
				NavBarGroup group = Groups[i];
				Button button = new Button { Text = group.Caption, Dock = DockStyle.Top };
				button.Click += delegate { ActiveGroup = group; };
				m_buttons.Controls.Add(button);
			}
			foreach (NavBarGroup group in Groups)
			{
				if (group.ControlContainer != null)
				{
					group.ControlContainer.Dock = DockStyle.Fill;
					group.ControlContainer.Visible = group == (m_activeGroup ?? (Groups.Count > 0 ? Groups[0] : null));
					if (group.ControlContainer.Visible)
					{
						group.ControlContainer.BringToFront();
					}
				}
			}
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
