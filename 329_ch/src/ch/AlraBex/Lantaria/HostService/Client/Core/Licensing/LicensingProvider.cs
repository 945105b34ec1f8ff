/*
 * Gives client-side access to the host's licensing service. It reads the current license state and
 * details, exports the installed license to a file, uninstalls it, and runs a temporary-license
 * flow of load, inspect, validate and install. Each call goes through the base provider's Service
 * and unwraps one field of the reply. License state change notifications are subscribed under one
 * per-instance identifier and surface as the LicenseStateChanged event, which carries no payload
 * from the notification.
 */
using ch.AlraBex.Lantaria.Communication;
using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.HostService.Client.Core.Core.HostService;
using ch.AlraBex.Lantaria.HostService.Services.Main;
using ch.AlraBex.Lantaria.HostService.Services.Licensing;
using ch.AlraBex.Lantaria.Licensing;
using ProtoBuf.Grpc;
using System;
using System.IO;

namespace ch.AlraBex.Lantaria.HostService.Client.Core.Licensing
{
    internal sealed class LicensingProvider : BaseProvider<ILicensingService, IHostServiceMainService>, ILicensingProvider, IHostServiceProvider
    {
        #region Events
        public event EventHandler? LicenseStateChanged;
        #endregion
        #region Public Properties
        /// <summary>
        /// Each read is a fresh remote call and nothing is cached, so two reads can differ.
        /// </summary>
        public LicenseMode LicenseState => Service.GetLicenseState().LicenseMode;
        #endregion
        #region Public Methods
        public string GetLicenseDetails()
        {
            return Service.GetLicenseDetails().Details;
        }
        /// <summary>
        /// Returns false only for an IOException while writing. The remote call comes before the
        /// try, so its failures are not turned into false.
        /// </summary>
        public bool ExportLicense(string filePath)
        {
            var reply = Service.GetLicenseFile();
            byte[] stream = reply.FileContent;
            try
            {
                // FileMode.Create overwrites an existing file, so exporting twice to one path
                // keeps only the latest bytes.
                using (var fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write))
                {
                    fileStream.Write(stream, 0, stream.Length);
                    fileStream.Flush();
                    return true;
                }
            }
            catch (IOException e)
            {
                _logger.Error(e, "Failed to export License file");
                return false;
            }
        }
        public void UninstallLicense()
        {
            Service.UninstallLicense();
        }

        /// <summary>
        /// Reads the whole file into memory and sends it in a single request. The file must exist,
        /// because FileMode.Open throws otherwise.
        /// </summary>
        public void LoadTemporaryLicense(string filePath)
        {
            using (var memStream = new MemoryStream())
            {
                using (var fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    fileStream.CopyTo(memStream);
                    memStream.Flush();
                    LoadTemporaryLicenseRequest request = new LoadTemporaryLicenseRequest(memStream.ToArray());
                    Service.LoadTemporaryLicense(request);
                }
            }
        }
        public bool InstallTemporaryLicense()
        {
            InstallTemporaryLicenseReply reply = Service.InstallTemporaryLicense();
            return reply.InstalledSuccessfully;
        }
        public string GetTemporaryLicenseDetails()
        {
            var reply = Service.GetTemporaryLicenseDetails();
            return reply.Details;
        }
        public LicenseInstallationInformation ValidateTemporaryLicense()
        {
            ValidateTemporaryLicenseReply reply = Service.ValidateTemporaryLicense();
            return reply.InstallationInformation;
        }

        public LicenseSystemInformation GetLicenseSystemInformation()
        {
            GetLicenseSystemInformationReply reply = Service.GetLicenseSystemInformation();
            return reply.SystemInformation;
        }
        #endregion
        private static readonly Logger _logger = LoggerProvider.GetLogger("LicensingProvider");
        /// <summary>
        /// One Guid per provider instance, used for both subscribe and unsubscribe so the server
        /// can match the two calls.
        /// </summary>
        private readonly SubscriptionsIdentifier _licenseStateChangesSubscriptionsIdentifier = new SubscriptionsIdentifier(Guid.NewGuid());
        #region BaseProvider

        public LicensingProvider(ClientConnection<IHostServiceMainService> clientConnection)
            : base(clientConnection)
        {
        }

        protected override void SubscribeToServerNotifications()
        {
            // The same CallContext goes to the subscription call and to the handler loop, which
            // ties the stream and its processing together. The handler's result is not awaited
            // here.
            CallContext callContext = new CallContext();
            NotificationsHandler<LicenseStateChangeNotification>.HandleNotificationsAsync(Service.SubscribeToLicenseStateChanges(_licenseStateChangesSubscriptionsIdentifier, callContext),
                                                                                             HandleLicenseStateChanged,
                                                                                             callContext);
        }
        protected override void UnsubscribeFromServerNotifications()
        {
            Service.UnsubscribeFromLicenseStateChanges(_licenseStateChangesSubscriptionsIdentifier);
        }

        #endregion
        private void HandleLicenseStateChanged(LicenseStateChangeNotification notification)
        {
            // The notification's content is ignored. Subscribers learn only that the state changed
            // and must read LicenseState to get the new value.
            ExecuteClientMethodSafelyAsync(nameof(LicenseStateChanged),
                                           () => LicenseStateChanged?.Invoke(this, EventArgs.Empty));
        }
    }
}
