/*
 * Erases a device's license over its network main service in one user-driven pass. Execute asks
 * for confirmation, opens an XNP TCP connection, requests pairing, sends the erase command and
 * reports the outcome in message boxes. The socket is shared between these steps through _socket,
 * which is set only after a successful connect. The finally block always attempts a disconnect,
 * even after a refusal or an error.
 */
using System;
using System.Net;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.EraseLicense
{
    internal class EraseLicenseViaIpAddress
    {
        #region Fields

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(EraseLicenseViaIpAddress));

        /// <summary>
        /// Resolved once in the constructor, so every Execute call targets the endpoint that
        /// responded first at construction time.
        /// </summary>
        private readonly IPEndPoint _endPoint;

        private XnpTcpSocket _socket;

        #endregion

        #region Properties

        public Nodes.IMpc4g2DeviceNode DeviceNode { get; }

        #endregion

        public EraseLicenseViaIpAddress(Nodes.IMpc4g2DeviceNode deviceNode)
        {
            DeviceNode = deviceNode;

            _endPoint = deviceNode.NetworkNode.MainService.EndPoints.GetFirstRespondingEndPoint();
        }

        #region Public methods

        public void Execute()
        {
            // Any exception from the erase or a dialog is caught below and its message is shown,
            // so a failure never leaves the sequence without feedback.
            try
            {
                if (AskForConfirmation())
                {
                    if (TryConnectToModule())
                    {
                        if (TryPairing(out var pairingError))
                        {
                            RemoveLicense();

                            ShowConfirmation();
                        }
                        else
                        {
                            ShowError(pairingError);
                        }
                    }
                    else
                    {
                        ShowError(string.Format(EraseLicenseResources.ConnectionIssue, DeviceNode.Text));
                    }
                }
            }
            catch (Exception exc)
            {
                ShowError(exc.Message);
            }
            finally
            {
                // Runs on every path, including when the user cancels the confirmation; there
                // _socket is still null, so the null-conditional call does nothing.
                Disconnect();
            }
        }

        #endregion

        #region Private methods

        private void RemoveLicense()
        {
            EraseCardLicense.Execute(_socket);
        }

        private bool AskForConfirmation()
        {
            return LantariaMessageBox.ShowQuestionOkCancel(EraseLicenseResources.ConfirmationTitle, EraseLicenseResources.ConfirmationText) == System.Windows.Forms.DialogResult.OK;
        }

        private void ShowError(string error)
        {
            LantariaMessageBox.ShowError(error);
        }

        private void ShowConfirmation()
        {
            LantariaMessageBox.ShowInformation(string.Format(EraseLicenseResources.Confirmation, DeviceNode.Text));
        }

        private bool TryConnectToModule()
        {
            // The socket is kept in a local until Connect succeeds, so a failed attempt never
            // reaches _socket and the later steps never use an unconnected socket.
            var socket = new XnpTcpSocket(Mpc4g2MessageFactory.ResponseFactory)
            {
                RequestReceiveTimeout = TimeSpan.FromSeconds(30)
            };

            _logger.Information("Connecting to {0}...", DeviceNode.Text);

            try
            {
                socket.Connect(_endPoint);
            }
            catch (Exception exception)
            {
                _logger.Error(exception, "Unable to connect to {0}", DeviceNode.Text);
                return false;
            }

            _logger.Information("{0} connected.", DeviceNode.Text);

            _socket = socket;

            return true;
        }

        private bool TryPairing(out string errorMessage)
        {
            try
            {
                // The pairing identity has the form "<HOST><DOMAIN/USER>", built from the local
                // machine name, the user's domain and the user name.
                if (!RequestPairing.Execute(_socket, $"<{Environment.MachineName}><{Environment.UserDomainName}/{Environment.UserName}>", out var error))
                {
                    // The resource text gets the device name and the device's own error text, and
                    // the warning is logged before it is returned to Execute for display.
                    errorMessage = string.Format(EraseLicenseResources.PairingError, DeviceNode.Text, error);

                    _logger.Warning(errorMessage);

                    return false;
                }

                errorMessage = null;

                return true;
            }
            catch (Exception e)
            {
                // Exceptions are turned into a message rather than rethrown, so Execute shows them
                // through the same pairing-error branch.
                errorMessage = e.Message;

                return false;
            }
        }

        private void Disconnect()
        {
            try
            {
                // Failures here are logged but not shown, so a disconnect problem never replaces
                // the success or error message already displayed.
                _socket?.Disconnect(false);
            }
            catch (Exception exception)
            {
                _logger.Error(exception, "Failed to disconnect from {0}", DeviceNode.Text);
            }
        }

        #endregion
    }
}
