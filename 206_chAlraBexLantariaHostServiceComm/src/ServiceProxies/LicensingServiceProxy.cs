/*
 * Client proxy for the licensing service. Every member wraps one call on the remote
 * ILicensingService in ExecuteRemoteMethodSafely, passing the method name from nameof and a lambda
 * that invokes the same member on the remote instance. Replies are returned unchanged, void
 * operations go through the helper's non-returning form, and request or subscription arguments are
 * captured by the lambdas.
 */
using System.Collections.Generic;
using System.Threading;
using ch.AlraBex.Lantaria.Communication;
using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.Communication.Declarations;
using ch.AlraBex.Lantaria.HostService.Services.Licensing;
using ProtoBuf.Grpc;

namespace ch.AlraBex.Lantaria.HostService.Communication.Client.ServiceProxies
{
    public class LicensingServiceProxy : ServiceProxy<ILicensingService>, ILicensingService
    {
        public LicensingServiceProxy(ServiceConnection serviceConnection, CancellationToken cancellationToken) : base(serviceConnection, cancellationToken)
        {
        }

        public GetLicenseStateReply GetLicenseState()
        {
            // The parameter r in these lambdas is the remote ILicensingService instance that the
            // base-class helper hands in.
            return ExecuteRemoteMethodSafely(nameof(ILicensingService.GetLicenseState), (r) => { return r.GetLicenseState(); });
        }

        public GetLicenseDetailsReply GetLicenseDetails()
        {
            return ExecuteRemoteMethodSafely(nameof(ILicensingService.GetLicenseDetails), (r) => { return r.GetLicenseDetails(); });
        }

        public GetLicenseFileReply GetLicenseFile()
        {
            return ExecuteRemoteMethodSafely(nameof(ILicensingService.GetLicenseFile), (r) => { return r.GetLicenseFile(); });
        }

        /// <summary>
        /// Void operations such as this one call the helper without using a result, so nothing
        /// comes back to the caller.
        /// </summary>
        public void UninstallLicense()
        {
            ExecuteRemoteMethodSafely(nameof(ILicensingService.UninstallLicense), (r) => { r.UninstallLicense(); });
        }

        public void LoadTemporaryLicense(LoadTemporaryLicenseRequest request)
        {
            // The request object is captured by the lambda and forwarded as is, with no checks
            // made here.
            ExecuteRemoteMethodSafely(nameof(ILicensingService.LoadTemporaryLicense), (r) => { r.LoadTemporaryLicense(request); });
        }

        public InstallTemporaryLicenseReply InstallTemporaryLicense()
        {
            return ExecuteRemoteMethodSafely(nameof(ILicensingService.InstallTemporaryLicense), (r) => { return r.InstallTemporaryLicense(); });
        }

        public GetTemporaryLicenseDetailsReply GetTemporaryLicenseDetails()
        {
            return ExecuteRemoteMethodSafely(nameof(ILicensingService.GetTemporaryLicenseDetails), (r) => { return r.GetTemporaryLicenseDetails(); });
        }

        public ValidateTemporaryLicenseReply ValidateTemporaryLicense()
        {
            return ExecuteRemoteMethodSafely(nameof(ILicensingService.ValidateTemporaryLicense), (r) => { return r.ValidateTemporaryLicense(); });
        }

        public GetLicenseSystemInformationReply GetLicenseSystemInformation()
        {
            return ExecuteRemoteMethodSafely(nameof(ILicensingService.GetLicenseSystemInformation), (r) => { return r.GetLicenseSystemInformation(); });
        }

        public IAsyncEnumerable<LicenseStateChangeNotification> SubscribeToLicenseStateChanges(SubscriptionsIdentifier subscriptionsIdentifier, CallContext callContext = default)
        {
            // Returns the remote stream of notifications, and the helper passes the caller's
            // CallContext through. When the caller omits it, default is sent.
            return ExecuteRemoteMethodSafely(nameof(ILicensingService.SubscribeToLicenseStateChanges), (r) => { return r.SubscribeToLicenseStateChanges(subscriptionsIdentifier, callContext); });
        }

        public void UnsubscribeFromLicenseStateChanges(SubscriptionsIdentifier subscriptionsIdentifier)
        {
            // Ends a subscription by sending the same SubscriptionsIdentifier that was used to
            // subscribe.
            ExecuteRemoteMethodSafely(nameof(ILicensingService.UnsubscribeFromLicenseStateChanges), (r) => { r.UnsubscribeFromLicenseStateChanges(subscriptionsIdentifier); });
        }
    }
}
