/*
 * Presents the GSD file download as a single-node maintenance action. Execute shows a save dialog,
 * runs DownloadGsdFileAction for the chosen node and path, and then confirms success in a message
 * box. Failures are logged and turned into localized ApplicationException messages.
 * InvalidOperationException becomes the module-inaccessible message, and Xnp timeouts and refused
 * connections each get their own message. Other Xnp error codes are rethrown unchanged, and
 * exceptions of any other type propagate untouched.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.DownloadGsdFile.Xmsi
{
    internal class DownloadGsdFileActionDescriptor : BaseVmActionDescriptor
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DownloadGsdFileActionDescriptor));

        public override string Text
        {
            get { return DownloadGsdFileResources.DescriptorText; }
        }

        public override Image Icon
        {
            get { return DownloadGsdFileResources.DescriptorIcon; }
        }

        public override ICategoryDescriptor Category
        {
            get { return MaintenanceCategoryDescriptor.Instance; }
        }

        public override bool IsMultiNodeAction
        {
            get { return false; }
        }

        public override Int32 SortIndex
        {
            get { return 2; }
        }

        public static Int32 MinimumCommandSetVersion
        {
            get { return 6; }
        }

        public DownloadGsdFileActionDescriptor()
            : base("DownloadGsdFileXmsi")
        {
        }

        public override void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
        {
            // If no node is extracted, the method returns without showing a dialog or raising an
            // error.
            var node = BaseActionDescriptorOld.ExtractNode<ISystemManagerNode>(nodes);
            if (node != null)
            {
                try
                {
                    var fileExtension = DownloadGsdFileResources.FileExtension;

                    // The filter resource takes two format arguments, and both receive the same
                    // extension; the default file name also comes from resources.
                    var saveFileDialog = new SaveFileDialog
                    {
                        Filter = string.Format(DownloadGsdFileResources.FileFilter, fileExtension, fileExtension),
                        FileName = DownloadGsdFileResources.FileName
                    };

                    // Cancelling the dialog skips both the download and the success message.
                    if (saveFileDialog.ShowDialog(owner) == DialogResult.OK)
                    {
                        // The cast assumes the selected node is a DmsModuleNode.
                        var action = CreateAction((DmsModuleNode)node);
                        // FileName must be assigned before Execute, because the action writes the
                        // downloaded bytes to this path.
                        action.FileName = saveFileDialog.FileName;
                        action.Execute();

                        // This is reached only if Execute returned without throwing.
                        LantariaMessageBox.ShowInformation(
                            owner,
                            DownloadGsdFileResources.SuccessMessageBoxTitle,
                            DownloadGsdFileResources.SuccessMessage);
                    }
                }
                catch (System.InvalidOperationException exception)
                {
                    _logger.Error(exception);
                    // The original exception is logged but not attached as an inner exception, so
                    // callers see only the localized text.
                    throw new ApplicationException(DownloadGsdFileResources.ErrorMsg_ModuleInnaccessible);
                }
                catch (XnpException exception)
                {
                    _logger.Error(exception);
                    switch (exception.ErrorCode)
                    {
                        case XnpErrorCode.RequestReceiveTimeout:
                            throw new ApplicationException(DownloadGsdFileResources.ErrorMsg_RequestTimeout);

                        case XnpErrorCode.ConnectionRefused:
                            throw new ApplicationException(DownloadGsdFileResources.ErrorMsg_CardRefuseConnection);

                        default:
                            // A bare throw keeps the original stack trace for Xnp error codes that
                            // have no dedicated message.
                            throw;
                    }
                }
            }
        }

        private static DownloadGsdFileAction CreateAction(DmsModuleNode node)
        {
            var action = new DownloadGsdFileAction(node);

            return action;
        }
    }
}
