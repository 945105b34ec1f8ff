using System.Collections.Generic;
using System.ServiceModel;

using ch.AlraBex.Lantaria.Communication;
using ch.AlraBex.Lantaria.Communication.Declarations;

using ProtoBuf.Grpc;

namespace ch.AlraBex.Lantaria.HostService.Services.Licensing;

/// <summary>
///     Defines operations to retrieve information about licenses.
/// </summary>
[ServiceContract]
public interface ILicensingService:
    IService
{
    /// <summary>
    ///     Gets the license state.
    /// </summary>
    /// <returns>An instance of <see cref="GetLicenseStateReply" /> containing the license state.</returns>
    [OperationContract]
    GetLicenseStateReply GetLicenseState();

    /// <summary>
    ///     Gets the license details.
    /// </summary>
    /// <returns>An instance of <see cref="GetLicenseDetailsReply" /> containing the license details.</returns>
    [OperationContract]
    GetLicenseDetailsReply GetLicenseDetails();

    /// <summary>
    ///     Gets the license file.
    /// </summary>
    /// <returns>An instance of <see cref="GetLicenseFileReply" /> containing the license file string.</returns>
    [OperationContract]
    GetLicenseFileReply GetLicenseFile();

    /// <summary>
    ///     Uninstalls the license
    /// </summary>
    [OperationContract]
    void UninstallLicense();

    /// <summary>
    ///     Sets a <see cref="TemporaryLicense"/>.
    /// </summary>
    /// <param name="request">Instance of <see cref="LoadTemporaryLicenseRequest"/>.</param>
    [OperationContract]
    void LoadTemporaryLicense(LoadTemporaryLicenseRequest request);

    /// <summary>
    ///     Installs the set <see cref="TemporaryLicense"/>.
    /// </summary>
    /// <returns>A <see cref="InstallTemporaryLicenseReply"/> containing the result.</returns>
    [OperationContract]
    InstallTemporaryLicenseReply InstallTemporaryLicense();

    /// <summary>
    ///     Gets the <see cref="TemporaryLicenseDetails"/>.
    /// </summary>
    /// <returns>A reply containing the detailed information.</returns>
    [OperationContract]
    GetTemporaryLicenseDetailsReply GetTemporaryLicenseDetails();

    /// <summary>
    ///     Validates the still uninstalled <see cref="TemporaryLicense"/>.
    /// </summary>
    /// <returns>An instance of <see cref="ValidateTemporaryLicenseReply"/> containing the result.</returns>
    [OperationContract]
    ValidateTemporaryLicenseReply ValidateTemporaryLicense();

    /// <summary>
    ///     Gets the license system information.
    /// </summary>
    /// <returns>An instance of <see cref="GetLicenseSystemInformationReply"/> containing the system information.</returns>
    [OperationContract]
    GetLicenseSystemInformationReply GetLicenseSystemInformation();

    /// <summary>
    ///     Create a subscription to <see cref="LicenseComponent"/> state changes.
    /// </summary>
    /// <param name="subscriptionsIdentifier">The ID of subscriptions.</param>
    /// <param name="callContext">The call context.</param>
    /// <returns>A sequence of <see cref="LicenseStateChangeNotification"/>.</returns>
    [OperationContract]
    IAsyncEnumerable<LicenseStateChangeNotification> SubscribeToLicenseStateChanges(SubscriptionsIdentifier subscriptionsIdentifier, CallContext callContext = default);

    /// <summary>
    ///     Remove a subscription to <see cref="LicenseComponent" /> state changes.
    /// </summary>
    /// <param name="subscriptionsIdentifier">The ID of subscriptions.</param>
    [OperationContract]
    void UnsubscribeFromLicenseStateChanges(SubscriptionsIdentifier subscriptionsIdentifier);
}
