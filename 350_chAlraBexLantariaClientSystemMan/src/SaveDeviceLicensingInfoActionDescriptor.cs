/*
 * Menu action in the Licensing category that saves licensing info for one selected MPC4G2 device
 * node. It is enabled only for a single such node and delegates the work to
 * SaveDeviceLicensingInfo.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Nodes;

internal class SaveDeviceLicensingInfoActionDescriptor : BaseActionDescriptor
{
    public override String Text
    {
        get { return SaveDeviceLicensingInfoResources.DescriptorText; }
    }

    public override Image Icon
    {
        get { return SaveDeviceLicensingInfoResources.DescriptorIcon; }
    }

    public override ICategoryDescriptor Category
	{
		get { return LicensingCategoryDescriptor.Instance; }
	}

    public SaveDeviceLicensingInfoActionDescriptor()
        : base(nameof(SaveDeviceLicensingInfoActionDescriptor))
    {
    }

    /// <summary>
    /// The action handles one node at a time.
    /// </summary>
    public override Boolean IsMultiNodeAction
	{
		get { return false; }
	}

    public override void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
	{
		// A null selection or one without an IMpc4g2DeviceNode is silently ignored.
		if (nodes != null)
		{
			// Only the first matching node is used even if more are passed.
			var mpc4g2Node = nodes.OfType<IMpc4g2DeviceNode>().FirstOrDefault();

			if (mpc4g2Node != null)
            {
                var saveLicensingInfo = new SaveDeviceLicensingInfo(mpc4g2Node);
			    saveLicensingInfo.Execute();
            }			
		}
	}

	public override Boolean IsAuthorized(IEnumerable<ISystemManagerNode> selectedNodes)
	{
		// Authorized only when exactly one node is selected and it is an MPC4G2 device node.
		return selectedNodes.Count() == 1 && selectedNodes.First() is IMpc4g2DeviceNode;
	}
}
