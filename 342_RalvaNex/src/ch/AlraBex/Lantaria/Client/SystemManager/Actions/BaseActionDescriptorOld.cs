using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Actions
{
	public abstract class BaseActionDescriptorOld : IActionDescriptor, IEquatable<IActionDescriptor>
	{
		private readonly string m_identifier;

		private Form m_wizardDialog;

		public string Identifier => m_identifier;

		public abstract string Text { get; }

		public abstract Image Icon { get; }

		public abstract ICategoryDescriptor Category { get; }

		public virtual int SortIndex => 0;

		public virtual bool IsMultiNodeAction => false;

		protected Form WizardDialog => m_wizardDialog;

		protected BaseActionDescriptorOld(string identifier)
		{
			if (identifier == null)
			{
				throw new ArgumentNullException("identifier");
			}
			m_identifier = identifier;
		}

		protected BaseActionDescriptorOld(Guid identifier)
			: this(identifier.ToString())
		{
		}

		public abstract void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes);

		public virtual bool IsAuthorized(IEnumerable<ISystemManagerNode> selectedNodes)
		{
			int count = selectedNodes?.Count() ?? 0;
			if (count != 1)
			{
				return count > 1 && IsMultiNodeAction;
			}
			return true;
		}

		public static T ExtractNode<T>(IEnumerable<ISystemManagerNode> nodes) where T : class, ISystemManagerNode
		{
			if (nodes == null)
			{
				return null;
			}
			return nodes.OfType<T>().FirstOrDefault();
		}

		protected DialogResult ShowDialog(IWin32Window owner, params WizardContentPaneBaseOld[] panes)
		{
			WizardDialogBaseOld wizardDialog = new WizardDialogBaseOld(panes)
			{
				Text = Text
			};
			m_wizardDialog = wizardDialog;
			wizardDialog.NextExecuted += delegate
			{
				HandleDialogNextExecuted();
			};
			return wizardDialog.ShowDialog(owner);
		}

		protected virtual void HandleDialogNextExecuted()
		{
		}

		public bool Equals(IActionDescriptor other)
		{
			if (other == null)
			{
				return false;
			}
			if (GetType() == other.GetType())
			{
				return m_identifier == other.Identifier;
			}
			return false;
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as IActionDescriptor);
		}

		public override int GetHashCode()
		{
			return m_identifier.GetHashCode();
		}

		public override string ToString()
		{
			return Text;
		}
	}
}
