// Stand-in for DevExpress.XtraNavBar: a navigation bar that shows its active group's control container, filling the bar
using System.Collections.Generic;
using System.ComponentModel;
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

	public class NavPaneOptions
	{
		public int ExpandedWidth { get; set; }
	}

	public class NavBarGroupControlContainer : Panel
	{
	}

	public class NavBarGroup : Component
	{
		private NavBarGroupControlContainer m_controlContainer;

		private bool m_expanded;

		public string Caption { get; set; }

		public string Name { get; set; }

		public NavBarGroupStyle GroupStyle { get; set; }

		public int GroupClientHeight { get; set; }

		public NavBarGroupControlContainer ControlContainer
		{
			get
			{
				return m_controlContainer;
			}
			set
			{
				m_controlContainer = value;
				if (m_controlContainer != null)
				{
					m_controlContainer.Dock = DockStyle.Fill;
					m_controlContainer.Visible = m_expanded;
				}
			}
		}

		public bool Expanded
		{
			get
			{
				return m_expanded;
			}
			set
			{
				m_expanded = value;
				if (m_controlContainer != null)
				{
					m_controlContainer.Visible = value;
				}
			}
		}
	}

	public class NavBarGroupCollection : List<NavBarGroup>
	{
	}

	public class NavBarControl : Panel, ISupportInitialize
	{
		private NavBarGroup m_activeGroup;

		public NavBarGroupCollection Groups { get; } = new NavBarGroupCollection();

		public NavPaneOptions OptionsNavPane { get; } = new NavPaneOptions();

		public NavBarGroup ActiveGroup
		{
			get
			{
				return m_activeGroup;
			}
			set
			{
				m_activeGroup = value;
				foreach (NavBarGroup group in Groups)
				{
					if (group.ControlContainer != null)
					{
						group.ControlContainer.Visible = group == value || group.Expanded;
					}
				}
			}
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
			ActiveGroup = m_activeGroup;
		}
	}
}
