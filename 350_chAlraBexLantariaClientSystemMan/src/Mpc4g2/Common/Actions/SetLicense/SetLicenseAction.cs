using System;
using System.IO;
using System.Net;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Nodes;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.SetLicense
{
    internal class SetLicenseAction
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(SetLicenseAction));

        public IMpc4g2DeviceNode DeviceNode { get; }

        public string LicenseFile { get; set; }

        public SetLicenseAction(IMpc4g2DeviceNode deviceNode)
        {
            DeviceNode = deviceNode;
        }

        public bool TrySetLicense(out string error)
        {
            if (!File.Exists(LicenseFile))
            {
                error = SetLicenseResources.LicenseFileNotFound;
                return false;
            }
            byte[] license = File.ReadAllBytes(LicenseFile);
            if (license.Length == 0)
            {
                error = SetLicenseResources.LicenseFileEmpty;
                return false;
            }
            IPEndPoint endPoint = DeviceNode.NetworkNode.MainService.EndPoints.GetFirstRespondingEndPoint();
            XnpTcpSocket socket = new XnpTcpSocket(Mpc4g2MessageFactory.ResponseFactory)
            {
                RequestReceiveTimeout = TimeSpan.FromSeconds(30)
            };
            try
            {
                try
                {
                    socket.Connect(endPoint);
                }
                catch (Exception exception)
                {
                    _logger.Error(exception, "Unable to connect to {0}", DeviceNode.Text);
                    error = SetLicenseResources.ConnectionError;
                    return false;
                }
                if (!RequestPairing.Execute(socket, $"<{Environment.MachineName}><{Environment.UserDomainName}/{Environment.UserName}>", out var pairingError))
                {
                    error = pairingError;
                    return false;
                }
                SetCardLicense.Execute(socket, license);
                error = null;
                return true;
            }
            catch (Exception exception)
            {
                _logger.Error(exception, "Unable to set the license of {0}", DeviceNode.Text);
                error = exception.Message;
                return false;
            }
            finally
            {
                try
                {
                    socket.Disconnect(false);
                }
                catch (Exception exception)
                {
                    _logger.Error(exception, "Failed to disconnect from {0}", DeviceNode.Text);
                }
            }
        }
    }
}
