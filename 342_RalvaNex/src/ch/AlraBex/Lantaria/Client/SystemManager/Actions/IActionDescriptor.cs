using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Actions
{
	public interface IActionDescriptor : IEquatable<IActionDescriptor>
	{
		string Identifier { get; }

		string Text { get; }

		Image Icon { get; }

		ICategoryDescriptor Category { get; }

		int SortIndex { get; }

		bool IsMultiNodeAction { get; }

		bool IsAuthorized(IEnumerable<ISystemManagerNode> selectedNodes);

		void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes);
	}
}
