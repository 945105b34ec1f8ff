namespace ch.AlraBex.Lantaria.HostService.Services.Licensing;

using System.Collections.Generic;
using System.IO;

using Communication;
using Communication.Declarations;

using Licensing = Lantaria.Licensing;

using ProtoBuf.Grpc;

using Lantaria.Communication;

/// <summary>
/// Gives access to licensing operations for gRPC clients.
/// </summary>
public class LicensingService : Service, ILicensingService
{
  #region Constructors

  /// <summary>
  /// Initializes a new instance of the <see cref="LicensingService"/> class.
  /// </summary>
  public LicensingService()
  {
    // The service subscribes to a static event, so the instance stays reachable from it until
    // Dispose removes the handler.
    Licensing.LicenseManager.LicenseStateChanged += OnLicenseStateChanged;
  }

  #endregion // Constructors

  #region Methods

  /// <summary>
  /// Gets the current <see cref="Licensing.LicenseState"/>.
  /// </summary>
  /// <returns><see cref="GetLicenseStateReply"/>.</returns>
  public GetLicenseStateReply GetLicenseState()
  {
    return ExecuteServerMethodSafely(
      nameof(GetLicenseState),
      () => new GetLicenseStateReply(Licensing.LicenseManager.LicenseState));
  }

  /// <summary>
  /// Gets the <see cref="LicenseManager"/> details.
  /// </summary>
  /// <returns><see cref="GetLicenseDetailsReply"/>.</returns>
  public GetLicenseDetailsReply GetLicenseDetails()
  {
    return ExecuteServerMethodSafely(
      nameof(GetLicenseDetails),
      () => new GetLicenseDetailsReply(Licensing.LicenseManager.GetLicenseDetails()));
  }

  /// <summary>
  /// Gets the license file as byte array.
  /// </summary>
  /// <returns><see cref="GetLicenseFileReply"/>.</returns>
  public GetLicenseFileReply GetLicenseFile()
  {
    return ExecuteServerMethodSafely(
      nameof(GetLicenseFile),
      () =>
      {
        using MemoryStream licenseMemoryStream = new MemoryStream();
        // When the export fails the client receives an empty array rather than an error, so an
        // empty reply means no exportable license.
        return new GetLicenseFileReply(Licensing.LicenseManager.ExportLicense(licenseMemoryStream) ? licenseMemoryStream.ToArray() : new byte[0]);
      }
      );
  }

  /// <summary>
  /// Uninstalls the installed license.
  /// </summary>
  public void UninstallLicense()
  {
    ExecuteServerMethodSafely(
      nameof(UninstallLicense),
      Licensing.LicenseManager.UninstallLicense);
  }

  /// <summary>
  /// Loads the license file.
  /// </summary>
  /// <param name="request">The load license file request.</param>
  public void LoadTemporaryLicense(LoadTemporaryLicenseRequest request)
  {
    ExecuteServerMethodSafely(
      nameof(LoadTemporaryLicense),
      () =>
      {
        // The previous upload is disposed before being replaced, so a repeated load releases the
        // old buffer; only the latest upload is kept.
        _temporaryLicense?.Dispose();
        _temporaryLicense = new MemoryStream(request.FileContent);
      });
  }

  /// <summary>
  /// Installs the loaded <see cref="Stream"/> as temporary license.
  /// </summary>
  /// <returns><see cref="InstallTemporaryLicenseReply"/>.</returns>
  public InstallTemporaryLicenseReply InstallTemporaryLicense()
  {
    return ExecuteServerMethodSafely(
      nameof(InstallTemporaryLicense),
      () =>
      {
        if (_temporaryLicense == null)
        {
          return new InstallTemporaryLicenseReply(false);
        }

        // License exceptions are turned into a plain false reply here; other exceptions are left
        // to the safe execution wrapper.
        try
        {
          // Every reader rewinds first because an earlier check, details call or install leaves
          // the shared stream positioned at its end.
          _ = _temporaryLicense.Seek(
              0,
              SeekOrigin.Begin);
          // Only a Success result counts as installed; any other installation error yields false
          // instead of passing the error code on.
          return new InstallTemporaryLicenseReply(Licensing.LicenseManager.InstallLicense(_temporaryLicense).Error == Licensing.LicenseInstallationErrors.Success);
        }
        catch (Licensing.LicenseException)
        {
          return new InstallTemporaryLicenseReply(false);
        }
      });
  }

  /// <summary>
  /// Gets the temporary license details.
  /// </summary>
  /// <returns><see cref="GetTemporaryLicenseDetailsReply"/>.</returns>
  public GetTemporaryLicenseDetailsReply GetTemporaryLicenseDetails()
  {
    return ExecuteServerMethodSafely(
      nameof(GetTemporaryLicenseDetails),
      () =>
      {
        // An empty string is the only signal for both "nothing uploaded" and "details could not be
        // read".
        if (_temporaryLicense == null)
        {
          return new GetTemporaryLicenseDetailsReply(string.Empty);
        }

        try
        {
          _ = _temporaryLicense.Seek(
                0,
                SeekOrigin.Begin);
          return new GetTemporaryLicenseDetailsReply(Licensing.LicenseManager.GetLicenseDetails(_temporaryLicense));
        }
        catch (Licensing.LicenseException)
        {
          return new GetTemporaryLicenseDetailsReply(string.Empty);
        }
      });
  }

  /// <summary>
  /// Validates the temporary license.
  /// </summary>
  /// <returns><see cref="ValidateTemporaryLicenseReply"/>.</returns>
  public ValidateTemporaryLicenseReply ValidateTemporaryLicense()
  {
    return ExecuteServerMethodSafely(
      nameof(ValidateTemporaryLicense),
      () =>
      {
        // With nothing uploaded the reply reports an invalid license file with a default date,
        // while a license exception reports Unknown.
        if (_temporaryLicense == null)
        {
          return new ValidateTemporaryLicenseReply(
            new Licensing.LicenseInstallationInformation(
              Licensing.LicenseInstallationErrors.InvalidLicenseError,
              new System.DateTime()));
        }

        try
        {
          _ = _temporaryLicense.Seek(
                0,
                SeekOrigin.Begin);
          return new ValidateTemporaryLicenseReply(Licensing.LicenseManager.CheckLicenseFileValidity(_temporaryLicense));
        }
        catch (Licensing.LicenseException)
        {
          return new ValidateTemporaryLicenseReply(
            new Licensing.LicenseInstallationInformation(
              Licensing.LicenseInstallationErrors.Unknown,
              new System.DateTime()));
        }
      });
  }

  /// <summary>
  /// Gets the license system information.
  /// </summary>
  /// <returns>license system information.</returns>
  public GetLicenseSystemInformationReply GetLicenseSystemInformation()
  {
    return ExecuteServerMethodSafely(
      nameof(GetLicenseSystemInformation),
      () => new GetLicenseSystemInformationReply(Licensing.SystemInfoHelper.GetLicenseSystemInformation()));
  }

  /// <summary>
  /// Subscribes to license state changes.
  /// </summary>
  /// <param name="subscriptionsIdentifier">The subscribe license state changes request.</param>
  /// <param name="callContext">The gRPC call context.</param>
  /// <returns>The subscribe license state changes reply.</returns>
  public IAsyncEnumerable<LicenseStateChangeNotification> SubscribeToLicenseStateChanges(SubscriptionsIdentifier subscriptionsIdentifier, CallContext callContext = default)
  {
    return ExecuteServerMethodSafely(
      nameof(SubscribeToLicenseStateChanges),
      () => _licenseStateChangeNotificationsHandler.Subscribe(subscriptionsIdentifier, callContext));
  }

  /// <summary>
  /// Unsubscribes from license state changes.
  /// </summary>
  /// <param name="subscriptionsIdentifier">The unsubscribe license state changes request.</param>
  public void UnsubscribeFromLicenseStateChanges(SubscriptionsIdentifier subscriptionsIdentifier)
  {
    ExecuteServerMethodSafely(
      nameof(UnsubscribeFromLicenseStateChanges),
      () => _licenseStateChangeNotificationsHandler.Unsubscribe(subscriptionsIdentifier));
  }

  /// <inheritdoc />
  public override void Dispose()
  {
    _temporaryLicense?.Dispose();
    // Unsubscribing before disposing the notifications handler stops a late state change from
    // notifying a disposed handler.
    Licensing.LicenseManager.LicenseStateChanged -= OnLicenseStateChanged;
    _licenseStateChangeNotificationsHandler.Dispose();

    base.Dispose();
  }

  private void OnLicenseStateChanged(object sender, Licensing.LicenseStateChangedEventArgs e)
  {
    ExecuteCallbackSafely(
      nameof(OnLicenseStateChanged),
      () => _licenseStateChangeNotificationsHandler.Notify(new LicenseStateChangeNotification()));
  }

  #endregion // Methods

  #region Fields

  private readonly NotificationsHandler<LicenseStateChangeNotification> _licenseStateChangeNotificationsHandler = new();

  private MemoryStream? _temporaryLicense;

  #endregion // Fields
}
