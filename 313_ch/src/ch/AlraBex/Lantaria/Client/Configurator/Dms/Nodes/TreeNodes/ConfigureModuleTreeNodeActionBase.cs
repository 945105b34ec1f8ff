/*
 * Configures a DMS module from a modal progress dialog, doing the work on a background worker
 * thread. Execute builds the worker and shows the dialog, and OnDialogShown starts the thread once
 * the dialog is visible. The worker runs five steps in a fixed order: validation, connection,
 * pairing, sending the configuration and activating it. Each step is wrapped by Execute<T>, so its
 * OperationInfo moves to in progress and then to finished or error. The worker touches the dialog
 * only through ExecuteOnDialog. Subclasses supply the message factory, discovery provider and
 * identifier, main service port, and the device configuration text with its validation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Discovery.Dms;
using ch.AlraBex.Lantaria.Dms.Xnp.MainService.ActivateConfiguration;
using ch.AlraBex.Lantaria.Dms.Xnp.MainService.ForcePairing;
using ch.AlraBex.Lantaria.Dms.Xnp.MainService.RequestPairing;
using ch.AlraBex.Lantaria.Dms.Xnp.MainService.SetConfiguration;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes.TreeNodes;

/// <summary>
/// C fixes the module type that subclasses see through Module.
/// </summary>
internal abstract class ConfigureModuleTreeNodeActionBase<C> where C : DmsModule
{
    private readonly NetworkNodeProvider<DmsModuleNetworkNode> _provider;

    /// <summary>
    /// Shared between the worker and the UI thread; every worker access to it goes through
    /// ExecuteOnDialog.
    /// </summary>
    private readonly MultipleOperationProgressDialog _dialog;

    private readonly OperationInfo _validationOperation;

    private readonly OperationInfo _connectionOperation;

    private readonly OperationInfo _pairingOperation;

    private readonly OperationInfo _configurationOperation;

    private readonly OperationInfo _activateConfigurationOperation;

    /// <summary>
    /// Used twice in discovery mode, once for the service lookup and once for endpoint resolution,
    /// and each gets its own 30-second budget.
    /// </summary>
    private static readonly TimeSpan _resolvingTimeout = TimeSpan.FromSeconds(30.0);

    private static readonly Logger _logger = LoggerProvider.GetLogger("Ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes.TreeNodes.ConfigureRNTekBriletroCheckModuleTreeNodeActionBase");

    /// <summary>
    /// Created by Execute, started by OnDialogShown, and reset to null after the dialog closes.
    /// </summary>
    private MonitoredThread _worker;

    protected readonly C Module;

    protected ConfigureModuleTreeNodeActionBase(C module)
    {
        Module = module;
        // Module must already be set here because subclass overrides read it to pick a provider;
        // for example, the Xtran subclass checks for a DmsXstatModule.
        _provider = CreateNetworkNodeProvider();
        _validationOperation = new OperationInfo(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ConfigureModuleTreeNodeAction_Validation);
        _connectionOperation = new OperationInfo(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ConfigureModuleTreeNodeAction_Connection);
        _pairingOperation = new OperationInfo(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ConfigureModuleTreeNodeAction_Pairing);
        _configurationOperation = new OperationInfo(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ConfigureModuleTreeNodeAction_Configuring);
        _activateConfigurationOperation = new OperationInfo(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ConfigureModuleTreeNodeAction_ActivateConfiguration);
        // The order of Operations matches the order in which the worker runs them, and Ok stays
        // disabled until the whole run succeeds.
        _dialog = new MultipleOperationProgressDialog
        {
            Operations = new OperationInfo[5] { _validationOperation, _connectionOperation, _pairingOperation, _configurationOperation, _activateConfigurationOperation },
            AllowCancel = true,
            AllowOk = false,
            Text = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ConfigureModuleTreeNodeAction_Text
        };
    }

    public void Execute(IWin32Window owner)
    {
        // Any failing step throws, so the later steps are skipped and the catch blocks decide how
        // the dialog ends.
        _worker = new MonitoredThread((ThreadStart)delegate
        {
            try
            {
                if (Execute(ValidateConfiguration, _validationOperation))
                {
                    bool fail = false;
                    // The using block disposes the socket when it ends, including when sending or
                    // activating throws.
                    using (XnpTcpSocket socket = Execute(Connect, _connectionOperation))
                    {
                        // A false result means the user declined to force pairing; this is not
                        // treated as an error, so the dialog is simply closed.
                        if (Execute(() => DoPairing(socket), _pairingOperation))
                        {
                            // The configuration is sent before activation on the same socket, so
                            // if sending throws, activation is never attempted.
                            Execute(delegate
                            {
                                SetConfiguration.Execute(socket, SerializeConfiguration());
                                return default(object);
                            }, _configurationOperation);
                            Execute(delegate
                            {
                                ActivateConfiguration.Execute(socket);
                                return default(object);
                            }, _activateConfigurationOperation);
                        }
                        else
                        {
                            fail = true;
                        }
                    }
                    // Only a declined pairing sets fail.
                    if (fail)
                    {
                        ExecuteOnDialog(delegate(MultipleOperationProgressDialog d)
                        {
                            _dialog.Close();
                        });
                    }
                    else
                    {
                        // On success the dialog stays open with Ok enabled and Cancel disabled, so
                        // the user closes it.
                        ExecuteOnDialog(delegate(MultipleOperationProgressDialog d)
                            {
                                d.AllowOk = true;
                                d.AllowCancel = false;
                                d.CurrentOperationProperties.SetStopped(null, finished: true);
                            }
                        );
                    }
                }
                else
                {
                    ExecuteOnDialog(delegate(MultipleOperationProgressDialog d)
                    {
                        _dialog.Close();
                    });
                }
            }
            catch (ThreadInterruptedException)
            {
                // An interruption closes the dialog without showing an error.
                ExecuteOnDialog(delegate(MultipleOperationProgressDialog d)
                {
                    _dialog.Close();
                });
            }
            catch (Exception ex)
            {
                // Execute<T> has already marked the failing step as Error; here the current
                // operation is also stopped as unfinished, and the error is logged and shown
                // before the dialog closes.
                _logger.Error(ex);
                ExecuteOnDialog(delegate(MultipleOperationProgressDialog d)
                {
                    d.CurrentOperationProperties.SetStopped(null, finished: false);
                    LantariaMessageBox.ShowUnhandledError(_dialog, ex);
                    _dialog.Close();
                });
            }
        }, "ModuleConfigureThread", false);
        // The thread starts from Shown so that it never runs before the dialog exists; ShowDialog
        // blocks until the dialog closes, and then the handler is detached.
        _dialog.Shown += OnDialogShown;
        _dialog.ShowDialog(owner);
        _dialog.Shown -= OnDialogShown;
        _worker = null;
    }

    /// <summary>
    /// Wraps one step: sets the waiting text and marks the step in progress, runs the action on the
    /// calling thread, then sets Finished or Error in finally. Exceptions are not caught here, so
    /// they still reach the worker's catch blocks; for example, a Connect that throws leaves the
    /// connection step in Error and pairing never starts.
    /// </summary>
    protected T Execute<T>(Func<T> action, OperationInfo operationInfo)
    {
        ExecuteOnDialog(delegate(MultipleOperationProgressDialog d)
        {
            d.CurrentOperationProperties.SetWaiting(operationInfo.Text);
            operationInfo.CurrentStatus = OperationStatus.InProgress;
        });
        bool isSuccess = false;
        try
        {
            T result = action();
            isSuccess = true;
            return result;
        }
        finally
        {
            ExecuteOnDialog(delegate
            {
                operationInfo.CurrentStatus = ((!isSuccess) ? OperationStatus.Error : OperationStatus.Finished);
            });
        }
    }

    /// <summary>
    /// Runs the action through the dialog's InvokeIfRequired and passes the dialog itself as the
    /// argument.
    /// </summary>
    protected void ExecuteOnDialog(Action<MultipleOperationProgressDialog> action)
    {
        _dialog.InvokeIfRequired(delegate
        {
            action(_dialog);
        });
    }

    protected abstract IXnpMessageFactory GetMessageFactory();

    protected abstract NetworkNodeProvider<DmsModuleNetworkNode> CreateNetworkNodeProvider();

    protected abstract DmsModuleNetworkNodeIdentifier CreateNetworkNodeIdentifier();

    protected abstract int GetMainServicePort();

    /// <summary>
    /// Returns the device configuration as XML text; SerializeConfiguration parses it and hands it
    /// to the validation overload below.
    /// </summary>
    protected abstract string WriteConfigurationForDevice();

    protected abstract bool ValidateConfiguration(XDocument document, out IEnumerable<string> validationResults);

    /// <summary>
    /// Checks the module model before any network work. A blocking activation error aborts the run
    /// with a message shown to the user, so this returns true or throws.
    /// </summary>
    private bool ValidateConfiguration()
    {
        if (Module.Validate().ContainsBlockingErrorForActivation())
        {
            throw new ApplicationException(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ConfigureModuleTreeNodeAction_Validation_NotValid);
        }
        return true;
    }

    /// <summary>
    /// Creates the socket with the subclass's message factory and a 30-second request receive
    /// timeout, resolves the endpoint, shows it in the dialog, then connects. The connected socket
    /// goes to the caller's using block.
    /// </summary>
    private XnpTcpSocket Connect()
    {
        XnpTcpSocket socket = new XnpTcpSocket(GetMessageFactory());
        socket.RequestReceiveTimeout = TimeSpan.FromSeconds(30.0);
        IPEndPoint endPoint = GetConnectionEndPoint();
        if (endPoint == null)
        {
            throw new ApplicationException(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ConfigureModuleTreeNodeAction_Connection_NotResolved);
        }
        ExecuteOnDialog(delegate(MultipleOperationProgressDialog d)
        {
            d.CurrentOperationProperties.SetWaiting(string.Format(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ConfigureModuleTreeNodeAction_Connection_DetailPattern, endPoint));
        });
        socket.Connect(endPoint, CancellationToken.None);
        return socket;
    }

    /// <summary>
    /// Picks the endpoint according to the module's connection mode and returns null when no
    /// candidate responds.
    /// </summary>
    private IPEndPoint GetConnectionEndPoint()
    {
        switch (Module.ConnectionMode)
        {
            case ConnectionMode.HostNameOrIpAddress:
                {
                    // Each address of the host is paired with the main service port; for example,
                    // a name that resolves to two addresses with port 30740 gives two candidates,
                    // and the first one that responds wins.
                    IPAddress[] hostAddresses = Dns.GetHostAddresses(Module.HostNameOrAddress);
                    int mainServicePort = GetMainServicePort();
                    IPEndPoint firstRespondingEndPoint = hostAddresses.Select((IPAddress a) => new IPEndPoint(a, mainServicePort)).GetFirstRespondingEndPoint(null, CancellationToken.None);
                    if (firstRespondingEndPoint != null)
                    {
                        return firstRespondingEndPoint;
                    }
                    return null;
                }
            // Discovery looks the module up by its serial number.
            case ConnectionMode.BonjourDiscovery:
                {
                    ExecuteOnDialog(delegate(MultipleOperationProgressDialog d)
                    {
                        d.CurrentOperationProperties.SetWaiting(string.Format(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ConfigureModuleTreeNodeAction_Connection_Discovering, Module.SerialNumber));
                    });
                    if (_provider.TryResolveService<DmsModuleNetworkNodeService>(CreateNetworkNodeIdentifier(), DmsModuleNetworkNode.MainServiceType, _resolvingTimeout, out var resultService))
                    {
                        using CancellationTokenSource cancellationTokenSource = new CancellationTokenSource(_resolvingTimeout);
                        // Endpoint resolution gets a fresh 30-second token rather than sharing the
                        // lookup's budget.
                        if (resultService.TryResolveEndPoints(cancellationTokenSource.Token, out var endPoints))
                        {
                            return endPoints.GetFirstRespondingEndPoint(null, CancellationToken.None);
                        }
                    }
                    return null;
                }
            // Any other connection mode is rejected.
            default:
                throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Asks the module to pair with this client. If that is refused, the user is asked whether to
    /// take the module over, and the prompt names the current pairing. Yes forces pairing; any
    /// other answer returns false, which ends the run quietly.
    /// </summary>
    private bool DoPairing(XnpTcpSocket socket)
    {
        string pairingString = BuildingPairingString();
        if (RequestPairing.Execute(socket, pairingString, out var currentPairedElement))
        {
            return true;
        }
        DialogResult result = DialogResult.None;
        ExecuteOnDialog(delegate(MultipleOperationProgressDialog d)
        {
            result = LantariaMessageBox.Show(d, string.Format(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ConfigureModuleTreeNodeAction_Pairing_ForcePairing, currentPairedElement), global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ConfigureModuleTreeNodeAction_Text, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
        });
        if (result == DialogResult.Yes)
        {
            ForcePairing.Execute(socket, pairingString);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Identifies this client by machine, domain and user name; the same string is used both to
    /// request and to force pairing.
    /// </summary>
    private static string BuildingPairingString()
    {
        return $"LANTARIA Configurator on {Environment.MachineName} in domain {Environment.UserDomainName} with username {Environment.UserName}";
    }

    /// <summary>
    /// Parses the written configuration into an XDocument only to validate it, then returns the
    /// original text unchanged. On failure, each validation message is logged with the module name
    /// before an XmlException aborts the run; malformed XML already throws in XDocument.Load.
    /// </summary>
    private string SerializeConfiguration()
    {
        string text = WriteConfigurationForDevice();
        if (!ValidateConfiguration(XDocument.Load(new StringReader(text)), out var validationResults))
        {
            foreach (string item in validationResults)
            {
                _logger.Error("Configuration of module {0} is not valid: {1}.", Module.Name, item);
            }
            throw new XmlException("Configuration is not valid.");
        }
        return text;
    }

    /// <summary>
    /// Starting the thread here ensures the dialog is shown before the worker uses it.
    /// </summary>
    private void OnDialogShown(object sender, EventArgs e)
    {
        _worker.Thread.Start();
    }
}
