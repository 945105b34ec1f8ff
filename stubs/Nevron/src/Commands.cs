// Stand-in for Nevron UI commands: toolbar, menu and hosted-control commands shown through Windows Forms tool strips
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Nevron.UI.WinForm.Controls
{
	public enum CommandStyle
	{
		Default,
		Text,
		ImageOnly,
		ImageAndText,
		Image,
		ImageBeforeText,
		CheckButton,
		StandardTextBelow
	}

	public enum ShowArrowStyle
	{
		Default,
		Always,
		Never,
		OnSelect
	}

	public enum BackgroundType
	{
		Default,
		Flat,
		Gradient,
		Transparent,
		Style,
		Opaque,
		VisualStyles,
		SolidWithFlatBorder
	}

	public class CommandEventArgs : EventArgs
	{
		public CommandEventArgs(NCommand command)
		{
			Command = command;
		}

		public NCommand Command { get; }
	}

	public delegate void CommandEventHandler(object sender, CommandEventArgs e);

	public delegate void QueryCommandUIStateEventHandler(object sender, QueryCommandUIStateEventArgs e);

	public class NMenuOptions
	{
		public bool ColumnOnLeft { get; set; } = true;

		public Size ImageSize { get; set; } = new Size(16, 16);

		public Size CommandSize { get; set; }

		public bool FitInWorkingArea { get; set; }
	}

	public class NCommandProperties
	{
		private NCommand m_owner;

		private string m_text = string.Empty;

		private bool m_visible = true;

		private int m_imageIndex = -1;

		private ImageList m_imageList;

		private CommandStyle m_style;

		public NCommandProperties()
		{
		}

		internal NCommandProperties(NCommand owner)
		{
			m_owner = owner;
		}

		internal NCommand Owner
		{
			set
			{
				m_owner = value;
			}
		}

		public object Tag { get; set; }

		public int ID { get; set; }

		public NMenuOptions MenuOptions { get; } = new NMenuOptions();

		public bool Designable { get; set; } = true;

		public string Text
		{
			get
			{
				return m_text;
			}
			set
			{
				m_text = value ?? string.Empty;
				m_owner?.UpdateNative();
			}
		}

		public bool Visible
		{
			get
			{
				return m_visible;
			}
			set
			{
				m_visible = value;
				m_owner?.UpdateNative();
			}
		}

		public int ImageIndex
		{
			get
			{
				return m_imageIndex;
			}
			set
			{
				m_imageIndex = value;
				m_owner?.UpdateNative();
			}
		}

		public ImageList ImageList
		{
			get
			{
				return m_imageList;
			}
			set
			{
				m_imageList = value;
				m_owner?.UpdateNative();
			}
		}

		public CommandStyle Style
		{
			get
			{
				return m_style;
			}
			set
			{
				m_style = value;
				m_owner?.UpdateNative();
			}
		}

		public bool BeginGroup { get; set; }

		public bool Selectable { get; set; } = true;

		public ShowArrowStyle ShowArrowStyle { get; set; }

		public bool TooltipHeading { get; set; } = true;

		public bool TooltipImage { get; set; } = true;

		public bool TooltipShortcut { get; set; } = true;

		public string TooltipText { get; set; }

		public NShortcut Shortcut { get; set; }
	}

	public partial class NCommand : Component
	{
		private ToolStripItem m_native;

		private bool m_enabled = true;

		private bool m_checked;

		public NCommand()
		{
			Properties = new NCommandProperties(this);
			Commands = new NCommandCollection(this);
		}

		public NCommand(string text)
			: this()
		{
			Properties.Text = text;
		}

		public NCommand(NCommandProperties properties)
			: this()
		{
			Properties = properties;
			properties.Owner = this;
		}

		private NCommandProperties m_properties;

		public NCommandProperties Properties
		{
			get
			{
				return m_properties;
			}
			set
			{
				m_properties = value ?? new NCommandProperties();
				m_properties.Owner = this;
				UpdateNative();
			}
		}

		private NCommandContext m_context;

		public NCommandContext Context
		{
			get
			{
				return m_context;
			}
			set
			{
				m_context = value;
				m_context?.Attach(this);
			}
		}

		public NCommand ParentCommand => Parent;

		public NCommandCollection Commands { get; }

		public object Tag { get; set; }

		public string Name { get; set; }

		public NCommand Parent { get; internal set; }

		internal ToolStrip Host { get; set; }

		public Control TopLevelParent
		{
			get
			{
				NCommand command = this;
				while (command.Parent != null)
				{
					command = command.Parent;
				}
				ToolStrip host = command.Host;
				return host == null ? null : (Control)host.FindForm() ?? host;
			}
		}

		public virtual bool Enabled
		{
			get
			{
				return m_enabled;
			}
			set
			{
				m_enabled = value;
				UpdateNative();
			}
		}

		public bool Checked
		{
			get
			{
				return m_checked;
			}
			set
			{
				m_checked = value;
				UpdateNative();
			}
		}

		public event CommandEventHandler Click;

		public event QueryCommandUIStateEventHandler QueryUIState;

		public void PerformClick()
		{
			if (m_enabled)
			{
				OnClick(new CommandEventArgs(this));
			}
		}

		protected virtual void OnQueryUIState(QueryCommandUIStateEventArgs e)
		{
			QueryUIState?.Invoke(this, e);
		}

		internal void RaiseQueryUIState()
		{
			OnQueryUIState(new QueryCommandUIStateEventArgs(this));
		}

		internal void QueryChildrenUIState()
		{
			foreach (NCommand command in Commands)
			{
				command.RaiseQueryUIState();
			}
		}

		internal ToolStripItem Native
		{
			get
			{
				if (m_native == null)
				{
					m_native = CreateNative();
					m_native.Tag = this;
					UpdateNative();
				}
				return m_native;
			}
		}

		internal virtual ToolStripItem CreateNative()
		{
			ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem();
			toolStripMenuItem.Click += delegate
			{
				OnClick(new CommandEventArgs(this));
			};
			toolStripMenuItem.DropDownOpening += delegate
			{
				QueryChildrenUIState();
			};
			return toolStripMenuItem;
		}

		internal virtual void UpdateNative()
		{
			if (m_native == null)
			{
				return;
			}
			ImageList imageList = Properties.ImageList ?? (Host as NToolbar)?.ImageList ?? (Host as NContextMenu)?.ImageList;
			Image image = imageList != null && Properties.ImageIndex >= 0 && Properties.ImageIndex < imageList.Images.Count ? imageList.Images[Properties.ImageIndex] : null;
			m_native.Text = Properties.Text;
			m_native.Image = image;
			m_native.DisplayStyle = Properties.Style == CommandStyle.ImageOnly || Properties.Style == CommandStyle.Image ? ToolStripItemDisplayStyle.Image : Properties.Style == CommandStyle.Text ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.ImageAndText;
			m_native.Visible = Properties.Visible;
			m_native.Enabled = m_enabled;
			m_native.ToolTipText = Properties.TooltipText;
			if (m_native is ToolStripMenuItem toolStripMenuItem)
			{
				toolStripMenuItem.Checked = m_checked;
				if (Properties.Shortcut != null)
				{
					toolStripMenuItem.ShortcutKeys = (Keys)(Properties.Shortcut.Key | Properties.Shortcut.Modifiers);
				}
			}
		}

		protected virtual void OnClick(CommandEventArgs e)
		{
			Click?.Invoke(this, e);
		}

		internal void Attach(ToolStrip host, ToolStripItemCollection items)
		{
			Host = host;
			if (Properties.BeginGroup && items.Count > 0)
			{
				items.Add(new ToolStripSeparator
				{
					Tag = this
				});
			}
			items.Add(Native);
			UpdateNative();
		}

		internal void Detach(ToolStripItemCollection items)
		{
			foreach (ToolStripItem item in items.Cast<ToolStripItem>().Where(i => i.Tag == this).ToArray())
			{
				items.Remove(item);
			}
			Host = null;
		}
	}

	public class NCommandCollection : Collection<NCommand>
	{
		private readonly NCommand m_ownerCommand;

		private readonly ToolStrip m_ownerStrip;

		internal NCommandCollection(NCommand owner)
		{
			m_ownerCommand = owner;
		}

		internal NCommandCollection(ToolStrip owner)
		{
			m_ownerStrip = owner;
		}

		private ToolStripItemCollection TargetItems
		{
			get
			{
				if (m_ownerStrip != null)
				{
					return m_ownerStrip.Items;
				}
				return (m_ownerCommand.Native as ToolStripMenuItem)?.DropDownItems;
			}
		}

		public void AddRange(NCommand[] commands)
		{
			foreach (NCommand item in commands)
			{
				Add(item);
			}
		}

		public void SetIndex(NCommand command, int index)
		{
			if (Remove(command))
			{
				Insert(Math.Min(Math.Max(index, 0), Count), command);
			}
		}

		public void DisposeChildren()
		{
			NCommand[] array = this.ToArray();
			Clear();
			foreach (NCommand nCommand in array)
			{
				nCommand.Dispose();
			}
		}

		protected override void InsertItem(int index, NCommand item)
		{
			base.InsertItem(index, item);
			item.Parent = m_ownerCommand ?? (m_ownerStrip as NContextMenu)?.MenuWindow;
			ToolStripItemCollection targetItems = TargetItems;
			if (targetItems != null)
			{
				item.Attach(m_ownerStrip ?? m_ownerCommand.Host, targetItems);
			}
		}

		protected override void RemoveItem(int index)
		{
			NCommand nCommand = this[index];
			ToolStripItemCollection targetItems = TargetItems;
			if (targetItems != null)
			{
				nCommand.Detach(targetItems);
			}
			nCommand.Parent = null;
			base.RemoveItem(index);
		}

		protected override void ClearItems()
		{
			while (Count > 0)
			{
				RemoveItem(Count - 1);
			}
		}
	}

	public class NControlHostCommand : NCommand
	{
		private Control m_control;

		public int PrefferedWidth { get; set; }

		public int PrefferedHeight { get; set; }

		public Control HostedControl => m_control;

		public void SetControl(Control control)
		{
			m_control = control;
		}

		internal override ToolStripItem CreateNative()
		{
			ToolStripControlHost toolStripControlHost = new ToolStripControlHost(m_control ?? new Panel());
			if (PrefferedWidth > 0)
			{
				toolStripControlHost.Width = PrefferedWidth;
			}
			if (PrefferedHeight > 0)
			{
				toolStripControlHost.Height = PrefferedHeight;
			}
			return toolStripControlHost;
		}

		internal override void UpdateNative()
		{
		}
	}

	public partial class NComboBoxCommand : NCommand
	{
		public NComboBoxCommand()
		{
			HostedControl = CreateComboBox();
		}

		public NComboBox HostedControl { get; }

		public ExceedBoundsLogic ExceedBoundsLogic { get; set; }

		public int PrefferedWidth
		{
			get
			{
				return HostedControl.Width;
			}
			set
			{
				HostedControl.Width = value;
			}
		}

		public int PrefferedHeight
		{
			get
			{
				return HostedControl.Height;
			}
			set
			{
				HostedControl.Height = value;
			}
		}

		public NListBoxItemCollection Items => HostedControl.Items;

		public NListBoxProperties ListProperties => HostedControl.ListProperties;

		public string ControlText
		{
			get
			{
				return HostedControl.Text;
			}
			set
			{
				HostedControl.Text = value;
			}
		}

		public int DropDownWidth
		{
			get
			{
				return HostedControl.DropDownWidth;
			}
			set
			{
				HostedControl.DropDownWidth = value;
			}
		}

		public bool Editable
		{
			get
			{
				return HostedControl.Editable;
			}
			set
			{
				HostedControl.Editable = value;
			}
		}

		internal override ToolStripItem CreateNative()
		{
			return new ToolStripControlHost(HostedControl);
		}

		internal override void UpdateNative()
		{
			ToolStripItem native = Native;
			native.Visible = Properties.Visible;
			native.Enabled = Enabled;
		}
	}

	public class NToolbar : ToolStrip
	{
		public NToolbar()
		{
			Commands = new NCommandCollection(this);
		}

		public NCommandCollection Commands { get; }

		public NPalette Palette { get; } = new NPalette();

		public bool AllowReset { get; set; } = true;

		public BackgroundType BackgroundType { get; set; }

		public CommandStyle DefaultCommandStyle { get; set; }

		public bool HasGripper
		{
			get
			{
				return GripStyle == ToolStripGripStyle.Visible;
			}
			set
			{
				GripStyle = value ? ToolStripGripStyle.Visible : ToolStripGripStyle.Hidden;
			}
		}

		public bool HasPendantCommand { get; set; } = true;

		public bool AllowDelete { get; set; } = true;

		public bool AllowHide { get; set; } = true;

		public int PrefferedRowIndex { get; set; }
	}

	public class NToolbarDock : ToolStripPanel
	{
	}

	public partial class NDockingToolbar : NToolbar
	{
		public bool AllowRename { get; set; } = true;

		public bool AutoDropDownDelay { get; set; } = true;

		public bool CanDockTop { get; set; } = true;

		public bool CanDockBottom { get; set; } = true;

		public bool CanDockLeft { get; set; } = true;

		public bool CanDockRight { get; set; } = true;

		public bool CanFloat { get; set; } = true;

		public Point DefaultLocation
		{
			get
			{
				return Location;
			}
			set
			{
				Location = value;
			}
		}

		public int RowIndex { get; set; }

		public int DockIndex { get; set; }

		public bool UseParentProperties { get; set; }
	}

	public class NContextMenu : ContextMenuStrip
	{
		public NContextMenu()
		{
			Commands = new NCommandCollection(this);
			ItemClicked += delegate(object sender, ToolStripItemClickedEventArgs e)
			{
				if (e.ClickedItem.Tag is NCommand command)
				{
					CommandClick?.Invoke(this, new CommandEventArgs(command));
				}
			};
		}

		public event CommandEventHandler CommandClick;

		public event CancelEventHandler Showing;

		protected override void OnOpening(CancelEventArgs e)
		{
			if (SourceControl is TreeView treeView)
			{
				TreeNode node = treeView.GetNodeAt(treeView.PointToClient(Cursor.Position));
				MenuWindow.Tag = node?.Tag;
			}
			else
			{
				MenuWindow.Tag = SourceControl;
			}
			Showing?.Invoke(this, e);
			foreach (NCommand command in Commands)
			{
				command.RaiseQueryUIState();
			}
			base.OnOpening(e);
		}

		public NCommandCollection Commands { get; }

		public NMenuWindow MenuWindow { get; } = new NMenuWindow();

		public NMenuOptions MenuOptions { get; } = new NMenuOptions();

		public NPalette Palette { get; } = new NPalette();

		public void Show(object control, Point screenLocation)
		{
			if (control is Control control2)
			{
				Show(control2, control2.PointToClient(screenLocation));
			}
			else
			{
				Show(screenLocation);
			}
		}
	}

	public class ScrollBarEventArgs : EventArgs
	{
		public ScrollBarEventArgs(int oldValue, int newValue)
		{
			OldValue = oldValue;
			NewValue = newValue;
		}

		public ScrollBarEventArgs(ScrollBar scrollBar, int oldValue, int newValue)
			: this(oldValue, newValue)
		{
			ScrollBar = scrollBar;
		}

		public ScrollBar ScrollBar { get; }

		public int OldValue { get; }

		public int NewValue { get; }
	}

	public delegate void ScrollBarEventHandler(object sender, ScrollBarEventArgs e);
}
