/*
 * Pushes a module's configuration to the device as five steps shown in a modal progress dialog:
 * validate the model, connect over an XNP TCP socket, pair, send the serialized configuration,
 * then activate it. Execute builds a worker thread that starts only once the dialog is shown, and
 * every step runs through Execute<T>, which sets that step's OperationInfo to Working and then to
 * Success or Error on the dialog's thread. A thrown exception ends the chain, and the worker's
 * catch logs it, reports it and closes the dialog. Subclasses supply the message factory, the
 * discovery provider and identifier, the direct port, the device XML writer and its validator.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Discovery.Dms;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes.TreeNodes.Actions
{
	/// <summary>
	/// Tree-node action base for Xtran configuration actions that only passes the menu text to
	/// ConfigureTreeNodeAction.
	/// </summary>
	internal abstract class XtranConfigureActionBase : ConfigureTreeNodeAction
	{
		protected XtranConfigureActionBase(string text) : base(text)
		{
		}
	}

	/// <summary>
	/// One instance drives one run; the dialog and its five OperationInfo entries are built in the
	/// constructor, and their order in Operations matches the order in which the worker runs the
	/// steps.
	/// </summary>
	internal abstract class ConfigureOperationBase<D>
		where D : DmsModule
	{
		/// <summary>
		/// Applied separately to service resolution and to endpoint resolution in discovery mode,
		/// so finding the device can take up to about 60 seconds.
		/// </summary>
		private static readonly TimeSpan m_resolvingTimeout = TimeSpan.FromSeconds(30);

		private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(ConfigureOperationBase<D>).FullName);

		private readonly NetworkNodeProvider<DmsModuleNetworkNode> m_provider;

		private readonly MultipleOperationProgressDialog m_dialog;
		private readonly OperationInfo m_validationOperation;
		private readonly OperationInfo m_connectionOperation;
		private readonly OperationInfo m_pairingOperation;
		private readonly OperationInfo m_configurationOperation;
		private readonly OperationInfo m_activateConfigurationOperation;

		/// <summary>
		/// Assigned for the duration of Execute and cleared again once the dialog has closed.
		/// </summary>
		private MonitoredThread m_worker;
		protected readonly D Module;

		protected ConfigureOperationBase(D module)
		{
			// Module must be assigned before CreateNetworkNodeProvider is called, because the
			// override in ModuleConfigureOperation reads Module.
			Module = module;
			m_provider = CreateNetworkNodeProvider();
			m_validationOperation = new OperationInfo(Resources.ConfigureModuleTreeNodeAction_Validation, true);
			m_connectionOperation = new OperationInfo(Resources.ConfigureModuleTreeNodeAction_Connection, true);
			m_pairingOperation = new OperationInfo(Resources.ConfigureModuleTreeNodeAction_Pairing, true);
			m_configurationOperation = new OperationInfo(Resources.ConfigureModuleTreeNodeAction_Configuring, true);
			m_activateConfigurationOperation = new OperationInfo(Resources.ConfigureModuleTreeNodeAction_ActivateConfiguration, true);
			m_dialog = new MultipleOperationProgressDialog
			{
				Operations = new[] {m_validationOperation, m_connectionOperation, m_pairingOperation, m_configurationOperation, m_activateConfigurationOperation},
				AllowCancel = true,
				AllowOk = false,
				Text = Resources.ConfigureModuleTreeNodeAction_Text
			};
		}

		public void Execute(IWin32Window owner)
		{
			// The thread is only created here; OnDialogShown starts it.
			m_worker = new MonitoredThread(
				() =>
				{
					try
					{
						if (Execute(ValidateConfiguration, m_validationOperation))
						{
							// Set only when pairing is declined, so the dialog closes instead of
							// offering OK.
							var closeOnFailure = false;
							// The using block disposes the socket once the steps finish or throw,
							// before the dialog is updated.
							using (var socket = Execute(Connect, m_connectionOperation))
							{
								// When pairing is not granted, sending and activating the
								// configuration are skipped.
								var paired = Execute(() => DoPairing(socket), m_pairingOperation);
								if (paired)
								{
									// The configuration is sent before activation; if sending
									// throws, activation never runs and the general catch takes
									// over.
									Execute<object>(() =>
									                {
									                	var writtenConfiguration = SerializeConfiguration();
									                	ch.AlraBex.Lantaria.Dms.Xnp.MainService.SetConfiguration.SetConfiguration.Execute(socket, writtenConfiguration);
									                	return null;
									                }, m_configurationOperation);
									Execute<object>(() =>
									                {
									                	ch.AlraBex.Lantaria.Dms.Xnp.MainService.ActivateConfiguration.ActivateConfiguration.Execute(socket);
									                	return null;
									                }, m_activateConfigurationOperation);
								}
								else
								{
									closeOnFailure = true;
								}
							}

							if (closeOnFailure)
							{
								this.ExecuteOnDialog((d) => {m_dialog.Close();});
							}
							else
							{
								// Success path: only OK stays enabled and the current operation is
								// marked stopped as successful.
								this.ExecuteOnDialog(d =>
								                     {
								                     	d.AllowOk = true;
								                     	d.AllowCancel = false;
								                     	d.CurrentOperationProperties.SetStopped(null, true);
								                     });
							}
						}
						else
						{
							this.ExecuteOnDialog((d) => {m_dialog.Close();});
						}
					}
					catch (ThreadAbortException)
					{
						this.ExecuteOnDialog((d) => {m_dialog.Close();});
					}
					catch (ThreadInterruptedException)
					{
						this.ExecuteOnDialog((d) => {m_dialog.Close();});
					}
					catch (Exception ex)
					{
						_logger.Error(ex);
						this.ExecuteOnDialog(d =>
						                     {
						                     	d.CurrentOperationProperties.SetStopped(null, false);
						                     	LantariaMessageBox.ShowUnhandledError(this.m_dialog, ex);
						                     	m_dialog.Close();
						                     });
					}
				}, "ConfigureTask", false);

			// Starting the worker from Shown means its first dialog updates come after the dialog
			// is on screen.
			m_dialog.Shown += OnDialogShown;
			m_dialog.ShowDialog(owner);
			m_dialog.Shown -= OnDialogShown;

			// ShowDialog returns once the dialog is closed by the worker or by the user, after
			// which the worker is stopped.
			m_worker.Thread.Stop();
			m_worker = null;
		}

		/// <summary>
		/// Runs one step on the calling worker thread and wraps it with status updates; the
		/// action's result or exception passes straight through to the caller.
		/// </summary>
		protected T Execute<T>(Func<T> action, OperationInfo operationInfo)
		{
			this.ExecuteOnDialog((d) =>
			                     {
			                     	d.CurrentOperationProperties.SetWaiting(operationInfo.Text);
			                     	operationInfo.CurrentStatus = OperationStatus.Working;
			                     });
			// isSuccess turns true only after the action returns, so a throw leaves it false and
			// the finally block marks the step as Error.
			var isSuccess = false;
			try
			{
				var result = action();
				isSuccess = true;
				return result;
			}
			finally
			{
				this.ExecuteOnDialog((d) => {operationInfo.CurrentStatus = (isSuccess ? OperationStatus.Success : OperationStatus.Error);});
			}
		}

		/// <summary>
		/// Routes every dialog access through InvokeIfRequired so the worker thread never touches
		/// the form directly.
		/// </summary>
		protected void ExecuteOnDialog(Action<MultipleOperationProgressDialog> action)
		{
			this.m_dialog.InvokeIfRequired(() => action(this.m_dialog));
		}

		/// <summary>
		/// Returns true when the module has no error that blocks activation; otherwise it throws,
		/// which marks the step as Error and ends the run.
		/// </summary>
		private bool ValidateConfiguration()
		{
			if (Module.Validate().ContainsBlockingErrorForActivation())
			{
				throw new ApplicationException(Resources.ConfigureModuleTreeNodeAction_Validation_NotValid);
			}

			return true;
		}

		/// <summary>
		/// Sockets get a 30 second receive timeout; an unresolved endpoint throws before any
		/// connection attempt, and the chosen endpoint is shown as step detail.
		/// </summary>
		private XnpTcpSocket Connect()
		{
			var socket = new XnpTcpSocket(GetMessageFactory()) {RequestReceiveTimeout = TimeSpan.FromSeconds(30)};
			var endPoint = GetConnectionEndPoint();
			if (endPoint == null)
			{
				throw new ApplicationException(Resources.ConfigureModuleTreeNodeAction_Connection_NotResolved);
			}

			this.ExecuteOnDialog(d => d.CurrentOperationProperties.SetWaiting(string.Format(Resources.ConfigureModuleTreeNodeAction_Connection_DetailPattern, endPoint)));

			socket.Connect(endPoint);
			return socket;
		}

		/// <summary>
		/// Direct mode resolves the host name by DNS and pairs each address with
		/// GetMainServicePort; discovery mode resolves the main service by serial number and then
		/// its endpoints. Both return the first endpoint that responds, or null, and any other mode
		/// throws NotSupportedException.
		/// </summary>
		private IPEndPoint GetConnectionEndPoint()
		{
			switch (Module.ConnectionMode)
			{
				case ConnectionMode.Direct:
					var resolvedAddresses = Dns.GetHostAddresses(Module.HostNameOrAddress);
					var mainServicePort = GetMainServicePort();
					var endPoint = resolvedAddresses.Select(a => new IPEndPoint(a, mainServicePort)).GetFirstRespondingEndPoint();
					if (endPoint != null)
					{
						return endPoint;
					}
					return null;
				case ConnectionMode.NetworkNodeDiscovery:
					ExecuteOnDialog(d => d.CurrentOperationProperties.SetWaiting(string.Format(Resources.ConfigureModuleTreeNodeAction_Connection_Discovering, Module.SerialNumber)));
					DmsModuleNetworkNodeService provisioningService;
					IEnumerable<IPEndPoint> resolvedEndPoints;
					if (m_provider.TryResolveService(CreateNetworkNodeIdentifier(), DmsModuleNetworkNode.MainServiceType, m_resolvingTimeout, out provisioningService) && provisioningService.TryResolveEndPoints(m_resolvingTimeout, true, out resolvedEndPoints))
					{
						return resolvedEndPoints.GetFirstRespondingEndPoint();
					}
					return null;
				default:
					throw new NotSupportedException();
			}
		}

		protected abstract IXnpMessageFactory GetMessageFactory();

		protected abstract NetworkNodeProvider<DmsModuleNetworkNode> CreateNetworkNodeProvider();

		protected abstract DmsModuleNetworkNodeIdentifier CreateNetworkNodeIdentifier();

		protected abstract int GetMainServicePort();
		protected abstract string WriteConfigurationForDevice();

		protected abstract bool ValidateConfiguration(XDocument document, out System.Collections.Generic.IEnumerable<Lantaria.Configuration.Serialization.ValidationError> validationResults);

		/// <summary>
		/// Returns true when the device grants pairing outright, or when the user agrees to force
		/// it; currentPairedElement names the current holder in the prompt, and a No answer returns
		/// false so the run closes quietly.
		/// </summary>
		private bool DoPairing(XnpTcpSocket socket)
		{
			var pairingString = BuildingPairingString();
			string currentPairedElement;
			if (ch.AlraBex.Lantaria.Dms.Xnp.MainService.RequestPairing.RequestPairing.Execute(socket, pairingString, out currentPairedElement))
			{
				return true;
			}

			// Written inside the dialog-thread delegate and read back on the worker after
			// ExecuteOnDialog returns.
			var result = DialogResult.None;
			this.ExecuteOnDialog(d =>
			{
				result = LantariaMessageBox.Show(d, string.Format(Resources.ConfigureModuleTreeNodeAction_Pairing_ForcePairing, currentPairedElement), Resources.ConfigureModuleTreeNodeAction_Text,
				                MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
			});
			if (result == DialogResult.Yes)
			{
				ch.AlraBex.Lantaria.Dms.Xnp.MainService.ForcePairing.ForcePairing.Execute(socket, pairingString);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Example: machine PC1, domain CORP and user anna give &lt;Pairing Name="PC1"
		/// Domain="CORP" User="anna"/&gt;.
		/// </summary>
		private static string BuildingPairingString()
		{
			return "<Pairing Name=\"" + Environment.MachineName + "\" Domain=\"" + Environment.UserDomainName + "\" User=\"" + Environment.UserName + "\"/>";
		}

		/// <summary>
		/// Parses the generated XML only to validate it; on failure each error is logged with the
		/// module name and an XmlException stops the run, otherwise the original string is returned
		/// unchanged.
		/// </summary>
		private string SerializeConfiguration()
		{
			var xml = WriteConfigurationForDevice();

			IEnumerable<Lantaria.Configuration.Serialization.ValidationError> validationResults;
			var validationResult = ValidateConfiguration(XDocument.Load(new StringReader(xml)), out validationResults);
			if (!validationResult)
			{
				foreach (var error in validationResults)
				{
					_logger.Error("Module: {0}, Error: {1}", Module.Name, error.Message);
				}

				throw new XmlException(Resources.ConfigureModuleTreeNodeAction_GenerateConfigurationErrorMessage);
			}

			return xml;
		}

		/// <summary>
		/// Starts the worker now that the dialog is shown.
		/// </summary>
		private void OnDialogShown(object sender, EventArgs e)
		{
			m_worker.Thread.Start();
		}
	}
}
