// Stand-in for Nevron UI command contexts: templates that create menu commands and raise Executed when one is clicked
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Nevron.UI.WinForm.Controls
{
	public class CommandContextEventArgs : EventArgs
	{
		public CommandContextEventArgs(NCommandContext context, NCommand command)
		{
			Context = context;
			Command = command;
		}

		public NCommandContext Context { get; }

		public NCommand Command { get; }
	}

	public delegate void CommandContextEventHandler(object sender, CommandContextEventArgs e);

	public partial class NCommandContext
	{
		private readonly List<NCommand> m_commands = new List<NCommand>();

		public NCommandProperties Properties { get; } = new NCommandProperties();

		public ArrayList Contexts { get; } = new ArrayList();

		public bool Enabled { get; set; } = true;

		public int RangeID { get; set; }

		private bool m_checked;

		public event CommandContextEventHandler Executed;

		public void SetChecked(bool isChecked)
		{
			m_checked = isChecked;
			foreach (NCommand command in m_commands)
			{
				command.Checked = isChecked;
			}
		}

		public bool GetChecked()
		{
			return m_checked;
		}

		internal void Attach(NCommand command)
		{
			if (string.IsNullOrEmpty(command.Properties.Text))
			{
				command.Properties.Text = Properties.Text;
			}
			command.Enabled = Enabled;
			command.Checked = m_checked;
			command.Click += OnCommandClick;
			m_commands.Add(command);
		}

		public NCommand CreateCommand()
		{
			NCommand command = CreateCommandInstance();
			command.Properties.Text = Properties.Text;
			command.Properties.Tag = Properties.Tag;
			command.Properties.BeginGroup = Properties.BeginGroup;
			command.Properties.ImageIndex = Properties.ImageIndex;
			command.Properties.ImageList = Properties.ImageList;
			command.Properties.Visible = Properties.Visible;
			command.Properties.TooltipText = Properties.TooltipText;
			command.Properties.Shortcut = Properties.Shortcut;
			command.Enabled = Enabled;
			foreach (NCommandContext context in Contexts.OfType<NCommandContext>())
			{
				command.Commands.Add(context.CreateCommand());
			}
			command.Click += OnCommandClick;
			m_commands.Add(command);
			command.Disposed += delegate
			{
				m_commands.Remove(command);
			};
			return command;
		}

		public void SetEnabled(bool enabled)
		{
			Enabled = enabled;
			foreach (NCommand command in m_commands)
			{
				command.Enabled = enabled;
			}
		}

		public NCommand[] GetCommands()
		{
			return m_commands.ToArray();
		}

		protected virtual NCommand CreateCommandInstance()
		{
			return new NCommand();
		}

		protected virtual void OnExecuted(CommandContextEventArgs e)
		{
			Executed?.Invoke(this, e);
		}

		private void OnCommandClick(object sender, CommandEventArgs e)
		{
			if (e.Command.Commands.Count == 0)
			{
				OnExecuted(new CommandContextEventArgs(this, e.Command));
			}
		}
	}

	public class NListBox : ListBox
	{
		public NListBox()
		{
			Items = new NListBoxItemCollection(base.Items);
		}

		public new NListBoxItemCollection Items { get; }
	}

	public abstract class NListBoxCommandContext : NCommandContext
	{
		protected abstract void PopulateList(NListBox list);

		protected virtual void OnSelectionCommited(int selectionCount)
		{
		}

		protected override NCommand CreateCommandInstance()
		{
			NListBox list = new NListBox();
			NControlHostCommand command = new NControlHostCommand();
			command.SetControl(list);
			command.Click += delegate
			{
				list.Items.Clear();
				PopulateList(list);
			};
			list.MouseClick += delegate(object sender, MouseEventArgs e)
			{
				int index = list.IndexFromPoint(e.Location);
				if (index >= 0)
				{
					OnSelectionCommited(index + 1);
				}
			};
			return command;
		}
	}
}
