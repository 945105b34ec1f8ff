/*
 * Offers time reference configuration as an action that can run on several selected nodes. Execute
 * builds the action from the nodes, shows its pane in a dialog and applies the settings only when
 * the user confirms with OK. Protocol errors are logged. A request receive timeout becomes an
 * ApplicationException with a readable message, and other protocol errors are rethrown unchanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Actions.TimeReferenceConfiguration;
using ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Properties;
using ch.AlraBex.Lantaria.Client.SystemManager.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions;
using ch.AlraBex.Lantaria.Xnp;

internal class TimeReferenceConfigurationActionDescriptor : BaseTelvodexActionDescriptor
{
	private static readonly Logger _logger = LoggerProvider.GetLogger(EncodedStrings.Get(6695));

	public override string Text => TimeReferenceConfigurationResources.DescriptorText;

	public override Image Icon => TimeReferenceConfigurationResources.DescriptorIcon;

	public override ICategoryDescriptor Category => ConfigurationCategoryDescriptor.Instance;

	public override bool IsMultiNodeAction => true;

	public TimeReferenceConfigurationActionDescriptor()
		: base(EncodedStrings.Get(6979))
	{
	}

	public override void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
	{
		try
		{
			// The constructor can already contact a device and throw, so it must stay inside the
			// try for its errors to be logged and translated.
			TimeReferenceConfigurationAction configurationAction = new TimeReferenceConfigurationAction(nodes);
			TimeReferenceConfigurationPane contentPane = new TimeReferenceConfigurationPane(configurationAction);
			if (ShowDialog(owner, contentPane) == DialogResult.OK)
			{
				configurationAction.Execute();
			}
		}
		catch (XnpException ex)
		{
			_logger.Error(ex);
			if (ex.ErrorCode == XnpErrorCode.RequestReceiveTimeout)
			{
				throw new ApplicationException(Resources.ErrorMsg_RequestTimeout);
			}
			// A bare throw keeps the original exception and its stack trace for the caller.
			throw;
		}
	}
}
