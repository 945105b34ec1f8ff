/*
 * Acts as a single shared descriptor for reading a device's Modbus configuration into a file.
 * Execute takes one TelvodexDeviceNode from the selection, asks the user for a target path, and
 * passes node and path to a GetModbusConfigTask. Whatever happens in the task is turned into one
 * message box. Socket failures, a device refusing to read, other Modbus errors and any remaining
 * exception each get their own text. The two expected cases are logged at Debug level; the rest
 * are logged as errors.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net.Sockets;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Actions.GetModbusConfiguration;
using ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions;
using ch.AlraBex.Lantaria.Telvodex.Modbus;
using ch.AlraBex.Lantaria.Forms;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Actions
{
    /// <summary>
    /// Implements an action descriptor class to read a configuration.
    /// </summary>
    internal class GetModbusConfigurationActionDescriptor : BaseTelvodexActionDescriptor
    {
        /// <summary>
        /// Instance of the class (this is a singleton)
        /// </summary>
        private static volatile GetModbusConfigurationActionDescriptor _instance;
        /// <summary>
        /// Used for thread synchronization
        /// </summary>
        private static readonly object _sync = new object();

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(GetModbusConfigurationActionDescriptor));

        /// <summary>
        /// The instance of this class.
        /// </summary>
        public static GetModbusConfigurationActionDescriptor Instance
        {
            get
            {
                if (_instance is null)
                {
                    lock (_sync)
                    {
                        _instance = new GetModbusConfigurationActionDescriptor();
                    }
                }

                return _instance;
            }
        }

        /// <summary>
        /// The constructor is private, so instances come only from Instance, and each one carries
        /// the same fixed identifier for the base descriptor.
        /// </summary>
        private GetModbusConfigurationActionDescriptor()
            : base("b57b5667-f5a9-4de8-91b0-be5c1377cb7c")
        {
        }

        public override int SortIndex => 2;

        /// <summary>
        /// Gets the text.
        /// </summary>
        public override string Text => GetModbusConfigurationResources.DescriptorText;

        /// <summary>
        /// The action's category.
        /// </summary>
        public override ICategoryDescriptor Category => ConfigurationCategoryDescriptor.Instance;

        /// <summary>
        /// Returning false matches Execute, which works with one extracted node and never loops
        /// over the selection.
        /// </summary>
        public override bool IsMultiNodeAction => false;
        /// <summary>
        /// Executes the action.
        /// </summary>
        public override void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
        {
            // Only a single TelvodexDeviceNode is handled; if none is extracted the action does
            // nothing.
            var node = ExtractNode<TelvodexDeviceNode>(nodes);

            if (node != null)
            {

                // The suggested name puts the node's text under a Config folder, so a node whose
                // Text is "Pump1" is proposed as "Config\Pump1".
                var saveFileDialog = new SaveFileDialog
                {
                    Filter = GetModbusConfigurationResources.FileFilter,
                    FileName = string.Format(@"Config\{0}", node.Text)
                };

                // If the dialog is cancelled, no task is created and the device is not contacted.
                if (saveFileDialog.ShowDialog(owner) == DialogResult.OK)
                {
                    // The chosen path is set through FileName before Execute runs, so the task has
                    // it from the start.
                    var task = new GetModbusConfigTask(node) { FileName = saveFileDialog.FileName };

                    // The catch order matters: SocketException and ModbusException are tested
                    // before the general Exception, which would otherwise swallow them.
                    try
                    {
                        task.Execute();

                        // This is reached only if Execute returns without throwing.
                        LantariaMessageBox.ShowInformation(
                            owner,
                            GetModbusConfigurationResources.SuccessMessageBoxTitle,
                            GetModbusConfigurationResources.SuccessMessage);
                    }
                    catch (SocketException ex)
                    {
                        _logger.Debug(ex);

                        LantariaMessageBox.ShowError(
                            owner,
                            GetModbusConfigurationResources.ErrorMessageBoxTitle,
                            GetModbusConfigurationResources.ErrorDuringConnectionErrorMessage);
                    }
                    catch (ModbusException ex)
                    {
                        // ReadingNotAllowed means the device has no configuration to give, so the
                        // user gets a warning instead of an error and the log entry stays at Debug
                        // level.
                        if (ex.Status == ModbusStatus.ReadingNotAllowed)
                        {
                            _logger.Debug(ex);

                            LantariaMessageBox.ShowWarning(
                                owner,
                                GetModbusConfigurationResources.WarningMessageBoxTitle,
                                GetModbusConfigurationResources.NoConfigurationSetErrorMessage);
                        }
                        else
                        {
                            // Any other Modbus status is unexpected, so it is logged as an error
                            // and reported as a fault on the module.
                            _logger.Error(ex);

                            LantariaMessageBox.ShowError(
                                owner,
                                GetModbusConfigurationResources.ErrorMessageBoxTitle,
                                GetModbusConfigurationResources.ErrorOnTheModuleErrorMessage);
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex);

                        // The exception is passed on to the message box together with the generic
                        // text.
                        LantariaMessageBox.ShowUnhandledError(
                            owner,
                            GetModbusConfigurationResources.UnknownErrorMessage,
                            ex);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the action Icon.
        /// </summary>
        public override Image Icon => GetModbusConfigurationResources.ModbusIcon;
    }
}
