/*
 * Activates configuration on every active Telvodex2Card found in the Vm600 racks of a
 * LantariaConfiguration. Telvodex2PackageConfiguratorCore builds one CardConfiguratorCore per such
 * card and runs PrepareConfiguration on all of them in parallel. When any card's configuration
 * differs from the model, it raises a confirmation event, then either configures every card in
 * parallel or marks them all cancelled. It collects one result per card, and
 * HandleConfigurationError can later roll the selected cards back to the configuration read during
 * preparation. All card cores share a single Communicator taken from ServiceProvider, and the
 * package core keeps its lists across calls until InitializeConfigurationActivationCycle clears
 * them.
 */
using System;
using System.Linq;
using System.Net;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Client.Configurator.Common.PackageConfigurator;
using ch.AlraBex.Lantaria.Client.Configurator.Belrevia.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Vm600;
using ch.AlraBex.Lantaria.Configuration.Belrevia;
using ch.AlraBex.Lantaria.Belrevia;
using ch.AlraBex.Lantaria.Belrevia.Driver;
using ch.AlraBex.Lantaria.Belrevia.Protocol;
using ch.AlraBex.Lantaria.Exceptions;
using ch.AlraBex.Lantaria.Service;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Client.Configurator.Belrevia
{

/// <summary>
/// Holds one active Telvodex2Card through one activation cycle: its resolved endpoints, the
/// configuration read from the card, the one built from the model, and the resulting state. The
/// expected call order is PrepareConfiguration, then ConfigureCard or FlagActivationCancelled, then
/// optionally RollbackCard.
/// </summary>
internal class CardConfiguratorCore
{
                                  /// <summary>
                                  /// Both arguments are required, and a null throws
                                  /// ArgumentNullException before any state is set. A card starts
                                  /// in ActivationPending and keeps that state when
                                  /// PrepareConfiguration finds differences, until ConfigureCard or
                                  /// FlagActivationCancelled replaces it.
                                  /// </summary>
                                  public CardConfiguratorCore(Telvodex2Card configuration, Communicator communicator)
                                                                      {
                                                                         Configuration = configuration ?? throw new ArgumentNullException(EncryptedStrings.Get(35611));
                                                                         m_communicator = communicator ?? throw new ArgumentNullException(EncryptedStrings.Get(35593));
                                                              ConfigurationState = ch.AlraBex.Lantaria.Client.Configurator.Common.ConfigurationState.ActivationPending;
      }

                                  /// <summary>
                                  /// Overwrites whatever state preparation left, including
                                  /// NotReachable, VersionIncompatible or ActivationFailed, so
                                  /// after an abort every card reports ActivationCancelled with the
                                  /// same message.
                                  /// </summary>
                                  public void FlagActivationCancelled()
      {
                                              ConfigurationState = ch.AlraBex.Lantaria.Client.Configurator.Common.ConfigurationState.ActivationCancelled;
                                              ConfigurationStateAdditionalInfo = Resources.ActivationCancelledMessage;
      }

                                  /// <summary>
                                  /// Sends the configuration built from the model a second time,
                                  /// now with forceAllVariables false and the configuration read
                                  /// during preparation as the old one. It depends on
                                  /// PrepareConfiguration having filled the endpoints and both
                                  /// configuration fields. Every failure is recorded in
                                  /// ConfigurationState and is not rethrown, so one failing card
                                  /// cannot stop the Parallel.ForEach that calls this for the other
                                  /// cards.
                                  /// </summary>
                                  public void ConfigureCard()
      {
                                                // Calling this before PrepareConfiguration is a
                                                // programming error and throws, unlike failures
                                                // inside preparation, which are only recorded.
                                                if(!m_configurationPrepared)
                                                           throw new InvalidOperationException(EncryptedStrings.Get(35636));

                                                // Cards whose preparation threw or never reached the
                                                // comparison are skipped, keeping the state and message
                                                // set there.
                                                if(m_cardPreparationFailed || CardAlreadyConfigured == null)
                                    return;

                                                                  try
                                                         {
                                                                              bool configurationIsSame;
                                                                              // allowSettingSlotsWithBoardsOfDifferentType comes
                                                                              // from the card model, so the same flag is passed to
                                                                              // every SetConfiguration call in this class.
                                                                              m_communicator.SetConfiguration(m_cardConfigurationEndPoint,
                                                                                                                                m_fieldbusConfigurationEndPoint,
                                                                                                                                m_newTelvodex2DeviceConfiguration,
                                                                                                                                forceAllVariables:false,
                                                                                                                                allowSettingSlotsWithBoardsOfDifferentType:Configuration.AllowDirectConnectionToManagedCards,
                                                                                                                                configurationIsSame:out configurationIsSame,
                                                                                                                                oldConfiguration:m_oldTelvodex2DeviceConfiguration);

                                                                              CardAlreadyConfigured = !configurationIsSame;
                                                                              // A card that reports the configuration as the same
                                                                              // ends in ActivationInProgress, and otherwise in
                                                                              // ActivationSuccessful. The package core counts both
                                                                              // states as success when it computes its return
                                                                              // values.
                                                                              ConfigurationState = configurationIsSame
                                                                                                          ? ch.AlraBex.Lantaria.Client.Configurator.Common.ConfigurationState.ActivationInProgress
                                                                                                          : ch.AlraBex.Lantaria.Client.Configurator.Common.ConfigurationState.ActivationSuccessful;
                                                         }
                                                                  catch(AdditionalInfoArgumentException exception)
                                                         {
                                                              // The message shown to the user comes from the
                                                              // exception's AdditionalInfo, and the same value is
                                                              // written to the log together with the card's serial
                                                              // number.
                                                              ConfigurationState = ch.AlraBex.Lantaria.Client.Configurator.Common.ConfigurationState.ActivationFailed;
                                                              ConfigurationStateAdditionalInfo = exception.AdditionalInfo.ToString();

                                                              _logger.Error(exception,
                                                                                EncryptedStrings.Get(35782),
                                                                                Configuration.SerialNumber,
                                                                                exception.AdditionalInfo);
                                                         }
                                                                  catch(XnpException exception)
                                                         {
                                                              // XnpException carries an error code, and its
                                                              // localized text becomes both the state message and
                                                              // the logged detail.
                                                              ConfigurationState = ch.AlraBex.Lantaria.Client.Configurator.Common.ConfigurationState.ActivationFailed;
                                                              ConfigurationStateAdditionalInfo = exception.ErrorCode.ToLocalizedString();

                                                              _logger.Error(exception,
                                                                                EncryptedStrings.Get(35782),
                                                                                Configuration.SerialNumber,
                                                                                exception.ErrorCode.ToLocalizedString());
                                                         }
                                                                  catch(ProtocolException ex)
                                                         {
                                                              // The protocol failure is logged with its localized
                                                              // status before the state is set.
                                                              _logger.Error(ex,
                                                                                EncryptedStrings.Get(35763),
                                                                                Configuration.SerialNumber,
                                                                                ex.Status.ToLocalizedString());

                                                              ConfigurationState = ch.AlraBex.Lantaria.Client.Configurator.Common.ConfigurationState.ActivationFailed;
                                                                                       
                                                              // CommandTooBigError gets its own resource message.
                                                              // Every other status goes through
                                                              // GetGenericSetFileFailureMessage, which adds the
                                                              // exception text when there is any.
                                                              ConfigurationStateAdditionalInfo = ex.Status == CommandStatus.CommandTooBigError
                                                                                                          ? Resources.CardConfiguratorCore_CmdTooBigSetFileFailure
                                                                                                          : GetGenericSetFileFailureMessage(ex);
                                                         }
                                                                  catch
                                                         {
                                                              // Any other exception marks the card failed and logs
                                                              // only the serial number.
                                                              // ConfigurationStateAdditionalInfo is left as it
                                                              // was.
                                                              ConfigurationState = ch.AlraBex.Lantaria.Client.Configurator.Common.ConfigurationState.ActivationFailed;
                                                              _logger.Error(EncryptedStrings.Get(35344), Configuration.SerialNumber);
                                                         }
      }

                                  /// <summary>
                                  /// Writes back the configuration that was read from the card
                                  /// during preparation. First it reads the card's current content
                                  /// and passes that as the old configuration, so the comparison is
                                  /// made against what is actually on the card. A successful
                                  /// rollback leaves ConfigurationState unchanged. Only failures
                                  /// set ActivationRollbackFailed, which is the state
                                  /// HandleConfigurationError checks before raising RollbackFailed.
                                  /// </summary>
                                  public void RollbackCard()
      {
                                                                  try
                                                         {
                                                                              // A card whose card or fieldbus endpoint is null is
                                                                              // skipped without error and keeps its current state
                                                                              // and message.
                                                                              if(m_cardConfigurationEndPoint != null && m_fieldbusConfigurationEndPoint != null)
                                                                              {
                                                                                   // Overwrites the configuration built from the model,
                                                                                   // so after a rollback this field holds the card's
                                                                                   // content from before the rollback.
                                                                                   m_newTelvodex2DeviceConfiguration = m_communicator.GetConfiguration(m_cardConfigurationEndPoint,
                                                                                                                                                                        m_fieldbusConfigurationEndPoint);

                                                                                   bool configurationIsSame;

                                                                                   // The configurationIsSame result of the rollback
                                                                                   // send is not used.
                                                                                   m_communicator.SetConfiguration(m_cardConfigurationEndPoint,
                                                                                                                                m_fieldbusConfigurationEndPoint,
                                                                                                                         m_oldTelvodex2DeviceConfiguration,
                                                                                                                                forceAllVariables:false,
                                                                                                                                allowSettingSlotsWithBoardsOfDifferentType:Configuration.AllowDirectConnectionToManagedCards,
                                                                                                                                configurationIsSame:out configurationIsSame,
                                                                                                                              oldConfiguration:m_newTelvodex2DeviceConfiguration);

                                                                              }
                                                         }
                                                                  catch(AdditionalInfoArgumentException exception)
                                                         {
                                                              // This uses the same failure mapping as
                                                              // ConfigureCard, but the state is
                                                              // ActivationRollbackFailed, so the package core
                                                              // reports the card through the RollbackFailed event.
                                                              ConfigurationState = ch.AlraBex.Lantaria.Client.Configurator.Common.ConfigurationState.ActivationRollbackFailed;
                                                              ConfigurationStateAdditionalInfo = exception.AdditionalInfo.ToString();

                                                              _logger.Error(exception,
                                                                                EncryptedStrings.Get(35369),
                                                                                Configuration.SerialNumber,
                                                                                exception.AdditionalInfo);
                                                         }
                                                                  catch(XnpException exception)
                                                         {
                                                              // The localized Xnp error code becomes the rollback
                                                              // failure message shown for this card.
                                                              ConfigurationState = ch.AlraBex.Lantaria.Client.Configurator.Common.ConfigurationState.ActivationRollbackFailed;
                                                              ConfigurationStateAdditionalInfo = exception.ErrorCode.ToLocalizedString();

                                                              _logger.Error(exception,
                                                                                EncryptedStrings.Get(35369),
                                                                                Configuration.SerialNumber,
                                                                                exception.ErrorCode.ToLocalizedString());
                                                         }
                                                                  catch(ProtocolException ex)
                                                         {
                                                              // Rollback protocol failures use their own log
                                                              // message, separate from the one used for
                                                              // activation.
                                                              _logger.Error(ex,
                                                                                EncryptedStrings.Get(35478),
                                                                                Configuration.SerialNumber,
                                                                                ex.Status.ToLocalizedString());

                                                       // The state is set after logging, the same as in the
                                                       // activation path.
                                                       ConfigurationState = ch.AlraBex.Lantaria.Client.Configurator.Common.ConfigurationState.ActivationRollbackFailed;

                                                              // CommandTooBigError again gets the dedicated
                                                              // resource message, and other statuses get the
                                                              // generic formatted text.
                                                              ConfigurationStateAdditionalInfo = ex.Status == CommandStatus.CommandTooBigError
                                                                                                          ? Resources.CardConfiguratorCore_CmdTooBigSetFileFailure
                                                                                                          : GetGenericSetFileFailureMessage(ex);
                                                         }
                                                                  catch
                                                         {
                                                              // The catch-all leaves AdditionalInfo untouched, so
                                                              // any earlier message, such as one from activation,
                                                              // stays attached to the card.
                                                              ConfigurationState = ch.AlraBex.Lantaria.Client.Configurator.Common.ConfigurationState.ActivationRollbackFailed;
                                                              _logger.Error(EncryptedStrings.Get(35195), Configuration.SerialNumber);
                                                                             }
      }

                                  /// <summary>
                                  /// Resolves the endpoints, checks firmware compatibility, builds
                                  /// the new configuration from the model, reads the current one
                                  /// from the card, and sends the new one with forceAllVariables
                                  /// true to learn whether the card already matches. Each early
                                  /// exit or caught exception leaves CardAlreadyConfigured null or
                                  /// sets m_cardPreparationFailed. Either one makes ConfigureCard
                                  /// skip this card later.
                                  /// </summary>
                                  public void PrepareConfiguration()
      {
                                                                  // This is set before anything can fail, so
                                                                  // ConfigureCard's guard passes even for cards whose
                                                                  // preparation returned early or threw. Those cards
                                                                  // are then filtered out by the failure flag or the
                                                                  // null CardAlreadyConfigured.
                                                                  m_configurationPrepared = true;

                                                                  try
                                                         {
                                                                                       // When the card cannot be reached, no configuration
                                                                                       // is read or sent, and no message is set beyond the
                                                                                       // NotReachable state.
                                                                                       if(!TryGetConnectionEndPoints())
                                                                                       {
                                                                                                 ConfigurationState = ch.AlraBex.Lantaria.Client.Configurator.Common.ConfigurationState.NotReachable;
                                                                                                                              return;
                                                                                                                         }

                                                                                                    // IsVersionCompatible sets the state and message
                                                                                                    // itself when it returns false, so this only stops
                                                                                                    // the preparation.
                                                                                                    if(!IsVersionCompatible())
                                                                                                                              return;


                                                                                       // Exceptions thrown while converting the model land
                                                                                       // in the catches below and mark the card as failed.
                                                                                       m_newTelvodex2DeviceConfiguration = Telvodex2DeviceConfiguration.WriteForDevice(Configuration);

                                                                                       // This snapshot serves both as the base for
                                                                                       // comparison in ConfigureCard and as the target that
                                                                                       // RollbackCard writes back.
                                                                                       m_oldTelvodex2DeviceConfiguration = m_communicator.GetConfiguration(m_cardConfigurationEndPoint,
                                                                                                                                                        m_fieldbusConfigurationEndPoint);

                                                                                       bool configurationIsSame;

                                                                                       // This first send uses forceAllVariables true. Its
                                                                                       // configurationIsSame output is what divides the
                                                                                       // cards into ones that are already up to date and
                                                                                       // ones that need changes.
                                                                                       m_communicator.SetConfiguration(m_cardConfigurationEndPoint,
                                                                                                                        m_fieldbusConfigurationEndPoint,
                                                                                                                        m_newTelvodex2DeviceConfiguration,
                                                                                                                        forceAllVariables:true,
                                                                                                                        allowSettingSlotsWithBoardsOfDifferentType:Configuration.AllowDirectConnectionToManagedCards,
                                                                                                                        configurationIsSame:out configurationIsSame,
                                                                                                                        oldConfiguration:m_oldTelvodex2DeviceConfiguration);

                                                                                       // For example, a card that reports the same
                                                                                       // configuration gets true and ActivationInProgress.
                                                                                       // A card that differs gets false, stays in
                                                                                       // ActivationPending, and is listed in the
                                                                                       // confirmation request.
                                                                                       CardAlreadyConfigured = configurationIsSame;

                                                                                       if(configurationIsSame)
                                                                                                 ConfigurationState = ch.AlraBex.Lantaria.Client.Configurator.Common.ConfigurationState.ActivationInProgress;
                                                         }
                                                                  catch(AdditionalInfoArgumentException exception)
                                                         {
                                                              // Each catch sets m_cardPreparationFailed so that
                                                              // ConfigureCard skips this card even though
                                                              // CardAlreadyConfigured may not be null.
                                                              ConfigurationState = ch.AlraBex.Lantaria.Client.Configurator.Common.ConfigurationState.ActivationFailed;
                                                              ConfigurationStateAdditionalInfo = exception.AdditionalInfo.ToString();

                                                           m_cardPreparationFailed = true;

                                                              _logger.Error(exception,
                                                                                EncryptedStrings.Get(35124),
                                                                                Configuration.SerialNumber,
                                                                                exception.AdditionalInfo);
                                                         }
                                                                  catch(XnpException exception)
                                                         {
                                                              // The Xnp error code's localized text is stored as
                                                              // the card's message, and preparation is marked
                                                              // failed.
                                                              ConfigurationState = ch.AlraBex.Lantaria.Client.Configurator.Common.ConfigurationState.ActivationFailed;
                                                              ConfigurationStateAdditionalInfo = exception.ErrorCode.ToLocalizedString();

                                                              m_cardPreparationFailed = true;

                                                              _logger.Error(exception,
                                                                                EncryptedStrings.Get(35124),
                                                                                Configuration.SerialNumber,
                                                                                exception.ErrorCode.ToLocalizedString());
                                                         }
                                                                  catch(ProtocolException ex)
                                                         {
                                                              // This logs with the preparation-specific message
                                                              // and the localized protocol status.
                                                              _logger.Error(ex,
                                                                                EncryptedStrings.Get(35297),
                                                                                Configuration.SerialNumber,
                                                                                ex.Status.ToLocalizedString());

                                                              m_cardPreparationFailed = true;
                                                              ConfigurationState = ch.AlraBex.Lantaria.Client.Configurator.Common.ConfigurationState.ActivationFailed;
                                                                                       
                                                              // The message mapping matches ConfigureCard:
                                                              // CommandTooBigError gets the dedicated message, and
                                                              // other statuses get the generic one.
                                                              ConfigurationStateAdditionalInfo = ex.Status == CommandStatus.CommandTooBigError
                                                                                                          ? Resources.CardConfiguratorCore_CmdTooBigSetFileFailure
                                                                                                          : GetGenericSetFileFailureMessage(ex);
                                                         }
                                                                  catch
                                                         {
                                                              // This also catches the ArgumentOutOfRangeException
                                                              // from TryGetConnectionEndPoints and the
                                                              // NotSupportedException from IsVersionCompatible.
                                                              // Both end as ActivationFailed with no message.
                                                              m_cardPreparationFailed = true;

                                                              ConfigurationState = ch.AlraBex.Lantaria.Client.Configurator.Common.ConfigurationState.ActivationFailed;
                                                              _logger.Error(EncryptedStrings.Get(34910), Configuration.SerialNumber);
                                                                             }

      }

                                                             /// <summary>
                                                             /// Picks between two resource format strings. When
                                                             /// the exception has a non-empty Message, both the
                                                             /// localized status and that message are formatted
                                                             /// in. For a null or empty Message, the NoMessage
                                                             /// format gets only the localized status.
                                                             /// </summary>
                                                             private string GetGenericSetFileFailureMessage(ProtocolException ex)
      {
                                                if(!string.IsNullOrEmpty(ex.Message))
                                                           return string.Format(Resources.CardConfiguratorCore_GenericSetFileFailure,
                                                                                    ex.Status.ToLocalizedString(),
                                                                                    ex.Message);

                                                                  return string.Format(Resources.CardConfiguratorCore_GenericSetFileFailureNoMessage,
                                                                                              ex.Status.ToLocalizedString());
      }

                                                             /// <summary>
                                                             /// Fills all three endpoint fields through out
                                                             /// parameters and returns the communicator's success
                                                             /// flag unchanged.
                                                             /// </summary>
                                                             private bool TryGetConnectionEndPoints()
                                                             {
                                                                  switch(Configuration.ConnectionMode)
                                                                  {
                                                                                       // In Host mode the endpoints come from the host name
                                                                                       // or address stored on the card model.
                                                                                       case ConnectionMode.Host:
                                                                                                 return m_communicator.TryGetConnectionEndPoints(Configuration.HostNameOrAddress,
                                                                                                                                                    out m_sysConfigTcpEndPoint,
                                                                                                                                                    out m_cardConfigurationEndPoint,
                                                                                                                                                    out m_fieldbusConfigurationEndPoint);

                                                                                       // In Rack mode the endpoints are resolved from the
                                                                                       // card's serial number instead.
                                                                                       case ConnectionMode.Rack:
                                                                                                 return m_communicator.TryResolveConnectionEndPoints(Configuration.SerialNumber,
                                                                                                                                                    out m_sysConfigTcpEndPoint,
                                                                                                                                                    out m_cardConfigurationEndPoint,
                                                                                                                                                    out m_fieldbusConfigurationEndPoint);

                                                                                       // Any other connection mode throws.
                                                                                       // PrepareConfiguration's catch-all turns that into
                                                                                       // ActivationFailed for this card.
                                                                                       default:
                                                                                                 throw new ArgumentOutOfRangeException();
                                                                                                                         }
                                                                                                             }

                                                             /// <summary>
                                                             /// Asks the communicator for a compatibility verdict
                                                             /// through the system configuration endpoint, which
                                                             /// is that endpoint's only use in this class. The
                                                             /// query is logged before and after so its duration
                                                             /// shows in the log.
                                                             /// </summary>
                                                             private bool IsVersionCompatible()
                                                             {
                                                                  _logger.Information(EncryptedStrings.Get(34839), Configuration.SerialNumber);
                                                                  var compatibility = m_communicator.IsVersionCompatible(m_sysConfigTcpEndPoint);
                                                                  _logger.Information(EncryptedStrings.Get(34855), Configuration.SerialNumber);

                                                                  switch(compatibility)
                                                                  {
                                                                                       // Firmware that is too recent or too old gives
                                                                                       // VersionIncompatible with a matching resource
                                                                                       // message and a warning log entry. Either case stops
                                                                                       // the preparation.
                                                                                       case CompatibilityResult.Recent:
                                                                                                 ConfigurationState = ch.AlraBex.Lantaria.Client.Configurator.Common.ConfigurationState.VersionIncompatible;
                                                                                                                              ConfigurationStateAdditionalInfo = Resources.CardConfiguratorCore_FirmwareTooRecent;
                                                                                                                              _logger.Warning(EncryptedStrings.Get(35059), Configuration.SerialNumber);
                                                                           return false;
                                                                                       case CompatibilityResult.Old:
                                                                                                 ConfigurationState = ch.AlraBex.Lantaria.Client.Configurator.Common.ConfigurationState.VersionIncompatible;
                                                                                                                              ConfigurationStateAdditionalInfo = Resources.CardConfiguratorCore_FirmwareTooOld;
                                                                                                                              _logger.Warning(EncryptedStrings.Get(34983), Configuration.SerialNumber);
                                                                           return false;
                                                                                       // Only Ok lets preparation continue.
                                                                                       case CompatibilityResult.Ok:
                                                                           return true;
                                                                  }

                                                                  // Any CompatibilityResult value not handled above
                                                                  // throws here. The exception is caught by
                                                                  // PrepareConfiguration's catch-all.
                                                                  throw new NotSupportedException();
                                                             }

      /// <summary>
      /// A single static logger is shared by every instance and by all parallel calls.
      /// </summary>
      private static readonly Logger _logger = LoggerProvider.GetLogger(EncryptedStrings.Get(36630));

                                /// <summary>
                                /// The same Communicator instance is given to every core created in
                                /// one SendConfigurationToActivableElements call.
                                /// </summary>
                                private readonly Communicator m_communicator;

                                /// <summary>
                                /// Filled by TryGetConnectionEndPoints and used only for the
                                /// version check.
                                /// </summary>
                                private IPEndPoint m_sysConfigTcpEndPoint;
                                /// <summary>
                                /// The card and fieldbus endpoints are used by every
                                /// GetConfiguration and SetConfiguration call, and RollbackCard
                                /// tests them for null.
                                /// </summary>
                                private IPEndPoint m_cardConfigurationEndPoint;
                                private IPEndPoint m_fieldbusConfigurationEndPoint;

                                /// <summary>
                                /// Read from the card in PrepareConfiguration. It is the comparison
                                /// base when configuring and the target written back by
                                /// RollbackCard.
                                /// </summary>
                                private Telvodex2DeviceConfiguration m_oldTelvodex2DeviceConfiguration;
                                /// <summary>
                                /// Built from the model in PrepareConfiguration, and replaced in
                                /// RollbackCard by the card's content just before the rollback.
                                /// </summary>
                                private Telvodex2DeviceConfiguration m_newTelvodex2DeviceConfiguration;

                                /// <summary>
                                /// Set as the first step of PrepareConfiguration, and required by
                                /// ConfigureCard.
                                /// </summary>
                                private bool m_configurationPrepared;
                                /// <summary>
                                /// Set by every catch in PrepareConfiguration, so ConfigureCard
                                /// then leaves the card's failure state and message as they are.
                                /// </summary>
                                private bool m_cardPreparationFailed;

                                // Properties
                                public ch.AlraBex.Lantaria.Client.Configurator.Common.ConfigurationState ConfigurationState { get; private set; }
                                /// <summary>
                                /// Stays null until some path sets a message. The catch-all
                                /// handlers and the NotReachable path never set it.
                                /// </summary>
                                public string ConfigurationStateAdditionalInfo { get; private set; }
                                /// <summary>
                                /// Null means preparation never reached the comparison, true means
                                /// the card already matched, and false means it differs. The
                                /// package core selects cards that need confirmation by the value
                                /// false. ConfigureCard assigns this property again after its own
                                /// send.
                                /// </summary>
                                public bool? CardAlreadyConfigured { get; private set; }
                                /// <summary>
                                /// The card model, fixed at construction. The package core matches
                                /// rollback candidates to cores through this reference.
                                /// </summary>
                                public Telvodex2Card Configuration { get; }
}

/// <summary>
/// Package-level driver for Telvodex2 cards. It keeps the card cores, the activation results and
/// the rollback results across calls within one cycle, and only
/// InitializeConfigurationActivationCycle clears them.
/// </summary>
internal class Telvodex2PackageConfiguratorCore : IPackageConfiguratorCore
{
                             /// <summary>
                             /// The identifier is taken from Telvodex2GlobalProvider on every read.
                             /// </summary>
                             public PackageIdentifier PackageIdentifier { get { return Telvodex2GlobalProvider.PackageId; } }

                             /// <summary>
                             /// Raised by HandleConfigurationError only when there is a subscriber
                             /// and at least one set result. The handler's DoRollback decides
                             /// whether any card is rolled back.
                             /// </summary>
                             public event EventHandler<Telvodex2PackageConfiguratorCore, ConfigurationSetErrorEventArgs> RollbackConfirmationRequired;

                             /// <summary>
                             /// Raised at most once per send, and only when some card's preparation
                             /// found differences. The handler's DoAbort chooses between
                             /// configuring all cards and cancelling them.
                             /// </summary>
                             public event EventHandler<Telvodex2PackageConfiguratorCore, ConfigurationActivationConfirmationEventArgs> ConfigurationActivationConfirmationRequired;

                             /// <summary>
                             /// Raised after a rollback when at least one card ended in
                             /// ActivationRollbackFailed. It carries the results of all cards, not
                             /// just the failed ones.
                             /// </summary>
                             public event EventHandler<Telvodex2PackageConfiguratorCore, EventArgs<System.Collections.Generic.List<ConfigurationResult>>> RollbackFailed;

    /// <summary>
    /// Any stops at the first active card found. A configuration without Vm600 racks or without
    /// active Telvodex2Card entries returns false.
    /// </summary>
    public bool HasActivatableElements(LantariaConfiguration configuration)
                             {
                                                // Must select exactly the same cards as
                                                // SendConfigurationToActivableElements: active Belrevia
                                                // cards in every Vm600 rack.
                                                return configuration.HardwareDevices
                                                                                .OfType<Vm600Rack>()
                                                                                .SelectMany(r => r.Cards.OfType<Telvodex2Card>()).Where(c => c.IsActive)
                                                                                .Any();
                             }

    /// <summary>
    /// Must run before each SendConfigurationToActivableElements, because that method appends to
    /// these lists. Without the clear, cores and results from an earlier cycle would be processed
    /// and reported again.
    /// </summary>
    public void InitializeConfigurationActivationCycle()
                             {
                                                m_cardConfiguratorCores.Clear();
                                                m_configurationSetResults.Clear();
                                                m_configurationRollbackResults.Clear();
      }

    /// <summary>
    /// Returns true whatever configuration is passed. Confirmation for this package is requested
    /// through ConfigurationActivationConfirmationRequired during the send.
    /// </summary>
    public bool IsConfigurationActivationConfirmed(LantariaConfiguration configuration)
                             {
                                                return true;
                             }

    /// <summary>
    /// Example: card A matches and ends preparation in ActivationInProgress, card B differs and
    /// stays ActivationPending, and card C is NotReachable. Only B is listed for confirmation. If
    /// it is confirmed, A and B are configured and C is skipped, and the method returns false
    /// because of C. If the confirmation is aborted, all three become ActivationCancelled, and the
    /// method again returns false.
    /// </summary>
    public bool SendConfigurationToActivableElements(LantariaConfiguration configuration)
                             {
                                                // One Communicator is fetched per send and shared by
                                                // all the card cores created below.
                                                var communicator = ServiceProvider.Instance.GetService<Communicator>();

                                                m_cardConfiguratorCores.AddRange(configuration.HardwareDevices
                                                                                                         .OfType<Vm600Rack>()
                                                                                                         .SelectMany(r => r.Cards.OfType<Telvodex2Card>()).Where(c => c.IsActive)
                                                                                                         .Select(c => new CardConfiguratorCore(c, communicator)));

                                                // Cards are prepared in parallel. Each core writes
                                                // only its own fields, but all of them share the
                                                // communicator and the static logger.
                                                System.Threading.Tasks.Parallel.ForEach(m_cardConfiguratorCores, c => c.PrepareConfiguration());

                                                // Only cards with CardAlreadyConfigured equal to
                                                // false are listed. Unreachable, incompatible and
                                                // failed cards, whose value is null, are not
                                                // included.
                                                var cardsNeedingChanges = m_cardConfiguratorCores
                                                                                .Where(c => c.CardAlreadyConfigured == false)
                                                                                .Select(c => new ConfigurationResult { ConfigurationNode = c.Configuration })
                                                                                .ToArray();

                                                // When no card needs changes, no event is raised and
                                                // ConfigureCard is never called. Unchanged cards
                                                // stay ActivationInProgress, and the others keep
                                                // their preparation state.
                                                if(cardsNeedingChanges.Any())
                                                {
                                                                                     var cicr = new ConfigurationActivationConfirmationEventArgs(cardsNeedingChanges);

                                                                                     // With no subscriber the event is not invoked, and
                                                                                     // cicr.DoAbort is read exactly as it was
                                                                                     // constructed.
                                                                                     ConfigurationActivationConfirmationRequired?.Invoke(this, cicr);
                                                                                     if(!cicr.DoAbort)
                                                                                     {
                                                                                                           // in reality all cards have to be prepared before sending the configurations, because
                                                                                                           // real configuration occurs and is checked while sending the file
                                                                                                           System.Threading.Tasks.Parallel.ForEach(m_cardConfiguratorCores, c => c.ConfigureCard());
                                   }
                 else
                                                     {
                                                                              // Cancellation covers every card, including those
                                                                              // that already matched, so the return value below
                                                                              // becomes false.
                                                                              foreach(var cc in m_cardConfiguratorCores)
                                                                                       cc.FlagActivationCancelled();
                                                     }
                                                }

                                                // One result is added per card, in the order of the
                                                // core list, whatever its outcome. These are the
                                                // results that GetConfigurationResults and
                                                // HandleConfigurationError use.
                                                foreach(var cc in m_cardConfiguratorCores)
                                                                        m_configurationSetResults.Add(new ConfigurationResult
                                                                                                                     {
                                                                                                                               ConfigurationNode = cc.Configuration,
                                                                                                                               ConfigurationState = cc.ConfigurationState,
                                                                                                                               AdditionalInfo = cc.ConfigurationStateAdditionalInfo,
                                                                                                                          });

                                                // Returns true only when every card ended in
                                                // ActivationInProgress or ActivationSuccessful. With
                                                // no active cards, All returns true.
                                                return m_cardConfiguratorCores.All(c => c.ConfigurationState == ConfigurationState.ActivationInProgress || c.ConfigurationState == ConfigurationState.ActivationSuccessful);
                             }

    /// <summary>
    /// Returns true without contacting any card.
    /// </summary>
    public bool ActivateConfigurationToActivableElements()
                             {
                                                // TELVODEX2s don't need cards to be reset ?!
                                                return true;
                             }

    /// <summary>
    /// Offers a rollback after a failed send and runs it only when a subscriber sets DoRollback.
    /// The return value uses the same success test as the send, applied to the card states after
    /// the rollback.
    /// </summary>
    public bool HandleConfigurationError()
                             {
                                                bool doRollback = false;

                                                var crea = new ConfigurationSetErrorEventArgs(m_configurationSetResults);
                                                // Without a subscriber or without any set results,
                                                // nothing is rolled back and only the current states
                                                // are evaluated.
                                                if(RollbackConfirmationRequired != null && m_configurationSetResults.Count() != 0)
                                                {
                                                                                                           RollbackConfirmationRequired(this, crea);
                                                                                                           doRollback = crea.DoRollback;
                                                                     }

                                                if(doRollback)
                                                {
                                                                              // This query is lazy and is enumerated again on
                                                                              // every Contains call inside the parallel loop.
                                                                              // Which results qualify is decided by
                                                                              // ConfigurationResultExtensions.CanBeRollback.
                                                                              var cardsToRollback = m_configurationSetResults
                                                                                                                .Where(ConfigurationResultExtensions.CanBeRollback)
                                                                                                                .Select(r => r.ConfigurationNode)
                                                                                                                .OfType<Telvodex2Card>();

                                                                              // Cores whose card is not among the filtered results
                                                                              // are left untouched and keep their state.
                                                                              System.Threading.Tasks.Parallel.ForEach(m_cardConfiguratorCores.Where(c => cardsToRollback.Contains(c.Configuration)),
                                                                                                                                        c => c.RollbackCard());

                                                                              // Every card gets a rollback result, whether or not
                                                                              // it was rolled back, so the list mirrors the full
                                                                              // core list.
                                                                              foreach(var cc in m_cardConfiguratorCores)
                                                                                                       m_configurationRollbackResults.Add(new ConfigurationResult
                                                                                                                                                                    {
                                                                                                                                                                              ConfigurationNode = cc.Configuration,
                                                                                                                                                                              ConfigurationState = cc.ConfigurationState,
                                                                                                                                                                              AdditionalInfo = cc.ConfigurationStateAdditionalInfo,
         });

                                                                              // Copying the handler to a local avoids reading the
                                                                              // event field twice between the null check and the
                                                                              // call.
                                                                              var rf = RollbackFailed;
                                                                              if(rf != null)
                                                                              {
                                                                                                        // The event is raised only when some card's rollback
                                                                                                        // failed. A successful rollback does not change a
                                                                                                        // card's state, so the raised list may still contain
                                                                                                        // activation states.
                                                                                                        if(m_configurationRollbackResults.Any(r => r.ConfigurationState == ConfigurationState.ActivationRollbackFailed))
                                                                                                                                  rf(this, new EventArgs<System.Collections.Generic.List<ConfigurationResult>>(m_configurationRollbackResults));
                                                                      }
                                }

                                                // Because a successful rollback leaves the state
                                                // unchanged, this gives the same result as the send
                                                // unless some rollback failed.
                                                return m_cardConfiguratorCores.All(r => r.ConfigurationState == ConfigurationState.ActivationInProgress || r.ConfigurationState == ConfigurationState.ActivationSuccessful);
                             }

    /// <summary>
    /// Returns the live list of activation results, not the rollback results. A later
    /// InitializeConfigurationActivationCycle empties the same instance that callers hold.
    /// </summary>
    public System.Collections.Generic.IEnumerable<ConfigurationResult> GetConfigurationResults()
                             {
                                                return m_configurationSetResults;
      }

                  /// <summary>
                  /// Filled by the send and read by every later step of the cycle.
                  /// </summary>
                  private readonly System.Collections.Generic.List<CardConfiguratorCore> m_cardConfiguratorCores = new System.Collections.Generic.List<CardConfiguratorCore>();
                  /// <summary>
                  /// Holds one activation result per card, added after configuring or cancelling.
                  /// </summary>
                  private readonly System.Collections.Generic.List<ConfigurationResult> m_configurationSetResults = new System.Collections.Generic.List<ConfigurationResult>();
                  /// <summary>
                  /// Holds one result per card after a rollback, and is the list passed to
                  /// RollbackFailed.
                  /// </summary>
                  private readonly System.Collections.Generic.List<ConfigurationResult> m_configurationRollbackResults = new System.Collections.Generic.List<ConfigurationResult>();
}

}
