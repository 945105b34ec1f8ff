/*
 * Provides a configuration action for one or more selected nodes. It builds a time reference
 * action for those nodes, shows its pane in a dialog and runs the action only if the dialog closes
 * with OK. An XNP response timeout is logged and rethrown as an ApplicationException with a
 * readable message.
 */
namespace ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Actions.SetTimeReference;

using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Xnp;

using SM = ch.AlraBex.Lantaria.Client.SystemManager;
using R = ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Actions.TimeReferenceConfiguration.TimeReferenceConfigurationResources;

/// <summary>
/// Descriptor of the action to configure time reference
/// </summary>
internal class TimeReferenceConfigurationActionDescriptor : BaseTelvodexActionDescriptor
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(EncodedStrings.Get(8267));

    public override String Text => R.DescriptorText;

    public override System.Drawing.Image Icon => R.DescriptorIcon;

    public override SM.Actions.ICategoryDescriptor Category => Vm.Actions.ConfigurationCategoryDescriptor.Instance;

    public TimeReferenceConfigurationActionDescriptor()
        : base(EncodedStrings.Get(9142))
    {
    }

    /// <summary>
    /// Returning true lets Execute receive several selected nodes at once, and they are passed to
    /// the action unchanged.
    /// </summary>
    public override bool IsMultiNodeAction => true;

    public override void Execute(System.Windows.Forms.IWin32Window owner, IEnumerable<SM.ISystemManagerNode> nodes)
    {
        try
        {
            var action = new ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Actions.TimeReferenceConfiguration.TimeReferenceConfigurationAction(nodes);
            var page = new ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Actions.TimeReferenceConfiguration.TimeReferenceConfigurationPane(action);
            if (ShowDialog(owner, page) == System.Windows.Forms.DialogResult.OK)
            {
                action.Execute();
            }
        }
        catch (XnpException ex)
        {
            _logger.Error(ex);
            // Only ResponseTimeOutExpired is translated. The bare throw rethrows every other XNP
            // error with its original stack trace, and exceptions of other types pass through
            // without being logged.
            switch (ex.ErrorCode)
            {
                case XnpErrorCode.ResponseTimeOutExpired:
                    throw new ApplicationException(ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Properties.Resources.ErrorMsg_RequestTimeout);
                default:
                    throw;
            }
        }
    }
}
