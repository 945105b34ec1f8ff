/*
 * Adds a Protection Test entry to the Maintenance category of the action menu. Running it only
 * shows an information message when the selection holds a usable node; no device call is made.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions;
using ch.AlraBex.Lantaria.Forms;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.ProtectionTest
{
	public class ProtectionTestActionDescriptor : BaseActionDescriptor
	{
		public override String Text
		{
			get { return ProtectionTestResources.DescriptorText; }
		}

		public override System.Drawing.Image Icon
		{
			get
			{
				// The top-left pixel's colour is made transparent, so the icon's background colour
				// must fill that corner for this to work.
				var img = ProtectionTestResources.wrench;
				img.MakeTransparent(img.GetPixel(0, 0));
				return img;
			}
		}

		public override ICategoryDescriptor Category
		{
			get { return MaintenanceCategoryDescriptor.Instance; }
		}

		public override Int32 SortIndex
		{
			// Position of this action within the Maintenance category.
			get { return 2; }
		}

		public ProtectionTestActionDescriptor()
			: base(nameof(ProtectionTestActionDescriptor))
		{
		}

		public override void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
		{
			// When ExtractNode yields null, the action does nothing and shows no message.
			var node = ExtractNode<ISystemManagerNode>(nodes);
			if (node != null)
			{
				LantariaMessageBox.ShowInformation(ProtectionTestResources.ProtectionTestMessage);
			}
		}

		public override Boolean IsAuthorized(IEnumerable<ISystemManagerNode> selectedNodes)
		{
			// No permission check: the action is offered for any selection.
			return true;
		}
    }
}
