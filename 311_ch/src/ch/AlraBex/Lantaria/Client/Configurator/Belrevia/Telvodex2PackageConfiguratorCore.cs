/*
 * Drives activation of Telvodex2Card configuration. One CardConfiguratorCore per active card
 * prepares, configures and, on error, rolls back its card, with each of these phases run in
 * parallel across cards. The three lists are filled in SendConfigurationToActivableElements and
 * read by HandleConfigurationError and GetConfigurationResults.
 * InitializeConfigurationActivationCycle must therefore run first in each cycle, or cores and
 * results from earlier cycles are kept. User decisions come back through events whose argument
 * objects the handlers modify.
 */
namespace ch.AlraBex.Lantaria.Client.Configurator.Belrevia;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Client.Configurator.Common.PackageConfigurator;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Vm600;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Configuration.Belrevia;
using ch.AlraBex.Lantaria.Belrevia;
using ch.AlraBex.Lantaria.Belrevia.Driver;
using ch.AlraBex.Lantaria.Xnp;

/// <summary>
/// Runs one activation cycle for the active Telvodex2Card items of every Vm600Rack. The three lists
/// hold state for that cycle only.
/// </summary>
internal class Telvodex2PackageConfiguratorCore : IPackageConfiguratorCore
   {
      private readonly List<CardConfiguratorCore> m_cardConfiguratorCores = [];
      private readonly List<ConfigurationResult> m_configurationSetResults = [];
      private readonly List<ConfigurationResult> m_configurationRollbackResults = [];

      #region IPackageConfiguratorCore Members

      public PackageIdentifier PackageIdentifier => Telvodex2GlobalProvider.PackageId;

      public event EventHandler<Telvodex2PackageConfiguratorCore, ConfigurationSetErrorEventArgs> RollbackConfirmationRequired;

      public event EventHandler<Telvodex2PackageConfiguratorCore, ConfigurationActivationConfirmationEventArgs> ConfigurationActivationConfirmationRequired;

      public event EventHandler<Telvodex2PackageConfiguratorCore, EventArgs<List<ConfigurationResult>>> RollbackFailed;

      /// <summary>
      /// Returns true when at least one Vm600Rack holds an active Telvodex2Card; no racks, or only
      /// inactive cards, give false.
      /// </summary>
      public bool HasActivableElements(LantariaConfiguration configuration)
      {
         return configuration
                .HardwareDevices
                .OfType<Vm600Rack>()
                .SelectMany
                (r =>
                 {
                    return r.Cards.OfType<Telvodex2Card>();
                 })
                .Any(c => c.IsActive);
      }

      public void InitializeConfigurationActivationCycle()
      {
         this.m_cardConfiguratorCores.Clear();
         this.m_configurationSetResults.Clear();
         this.m_configurationRollbackResults.Clear();
      }


      /// <summary>
      /// Always true, because the confirmation for cards not yet configured is asked inside
      /// SendConfigurationToActivableElements through ConfigurationActivationConfirmationRequired
      /// instead.
      /// </summary>
      public bool IsConfigurationActivationConfirmed(LantariaConfiguration configuration)
      {
         return true;
      }

      public bool SendConfigurationToActivableElements(LantariaConfiguration configuration)
      {
         // The Communicator is fetched once and shared by every card core of this cycle.
         var communicator = ((ch.AlraBex.Lantaria.Service.IServiceProvider)PrismServiceProvider.Instance).GetService<Communicator>();


         // This is a deferred query; AddRange below runs it, creating one core per active card
         // across all racks.
         var telvodex2Cards = configuration.HardwareDevices.OfType<Vm600Rack>()
                                       .SelectMany(r => r.Cards.OfType<Telvodex2Card>())
                                       .Where(c => c.IsActive)
                                       .Select(c => new CardConfiguratorCore(c, communicator));

         this.m_cardConfiguratorCores.AddRange(telvodex2Cards);

         //Prepare configuration first
         Parallel.ForEach(this.m_cardConfiguratorCores, c => c.PrepareConfiguration());

         //Check if one of the cores requires activation confirmation
         var confirmationsRequired = m_cardConfiguratorCores
                                    .Where(c => c.CardAlreadyConfigured !=
                                                null && !c.CardAlreadyConfigured.Value)
                                    .Select(c => new ConfigurationResult {ConfigurationNode = c.Configuration})
                                    .ToArray();


         //If one or more configurations require user activation confirmation
         if (confirmationsRequired.Any())
         {
            // Handlers set DoAbort on this shared args object, which is read right after Invoke.
            var confirmArgs = new ConfigurationActivationConfirmationEventArgs(confirmationsRequired);
            this.ConfigurationActivationConfirmationRequired?.Invoke(this, confirmArgs);

            //Send configuration only if user confirmed
            if (!confirmArgs.DoAbort)
            {
               // Confirmation covers the whole batch: every core is configured, including those
               // that did not need confirmation.
               Parallel.ForEach(this.m_cardConfiguratorCores, c => c.ConfigureCard());
            }
            else
            {
               foreach (var cardConfiguratorCore in this.m_cardConfiguratorCores)
               {
                  // On abort, every core is flagged cancelled, which the final check counts as
                  // success.
                  cardConfiguratorCore.FlagActivationCancelled();
               }
            }
         }

         //Store results
         foreach (var cardConfiguratorCore in this.m_cardConfiguratorCores)
         {
            // Adds one result per core, in core order, copied from the core's state after
            // configuration or cancellation.
            this.m_configurationSetResults.Add(new ConfigurationResult
                                               {
                                                  ConfigurationNode = cardConfiguratorCore.Configuration,
                                                  ConfigurationState = cardConfiguratorCore.ConfigurationState,
                                                  AdditionalInfo = cardConfiguratorCore.ConfigurationStateAdditionalInfo,
                                                  Exception = cardConfiguratorCore.ConfigurationStateException,
                                               });
         }

         // Example: three cores ending Configured, ActivationCancelled and ConfigurationFailed
         // give false. Zero cores give true, because All over an empty list is true.
         return this.m_cardConfiguratorCores.All(c => c.ConfigurationState == ConfigurationState.Configured || c.ConfigurationState == ConfigurationState.ActivationCancelled);
      }


      public bool ActivateConfigurationToActivableElements()
      {
         // Nothing to do here for this config because local commit done at the write phase.
         return true;
      }


      public bool HandleConfigurationError()
      {
         // Rollback happens only if a handler is attached, at least one result exists and the
         // handler sets DoRollback.
         var useRollback = false;
         var confirmArgs = new ConfigurationSetErrorEventArgs(this.m_configurationSetResults);
         //If there are configuration results, ask the user whether to rollback
         if (this.RollbackConfirmationRequired != null && this.m_configurationSetResults.Count() != 0)
         {
            this.RollbackConfirmationRequired.Invoke(this, confirmArgs);
            useRollback = confirmArgs.DoRollback;
         }

         if (useRollback)
         {
            // This lazy query over the set results is re-run for each Contains call in the
            // parallel loop. It selects the cards passing CanBeRollback, which are matched to
            // cores through Contains on the card object.
            var cardsToRollback = this.m_configurationSetResults.Where(ConfigurationResultRollbackHelper.CanBeRollback)
                                      .Select(r => r.ConfigurationNode)
                                      .OfType<Telvodex2Card>();

            Parallel.ForEach(this.m_cardConfiguratorCores.Where(c => cardsToRollback.Contains(c.Configuration)),
                             c => c.RollbackCard());

            // Rollback results cover every core, including those not rolled back, whose state is
            // left as configuration set it.
            foreach (var cardConfiguratorCore in this.m_cardConfiguratorCores)
            {
               this.m_configurationRollbackResults.Add(new ConfigurationResult
                                                       {
                                                          ConfigurationNode = cardConfiguratorCore.Configuration,
                                                          ConfigurationState = cardConfiguratorCore.ConfigurationState,
                                                          AdditionalInfo = cardConfiguratorCore.ConfigurationStateAdditionalInfo,
                                                          Exception = cardConfiguratorCore.ConfigurationStateException,
                                                       });
            }

            if (this.RollbackFailed is not null)
            {
               // If at least one card failed to rollback, send an event with all cards' statues
               if (this.m_configurationRollbackResults.Any(r => r.ConfigurationState == ConfigurationState.RollbackFailed))
               {
                  // The event carries the whole rollback result list, not just the failed cards.
                  this.RollbackFailed(this, new EventArgs<List<ConfigurationResult>>(this.m_configurationRollbackResults));
               }
            }
         }

         // Applies the same success rule as SendConfigurationToActivableElements to the states
         // after any rollback; without a rollback the answer matches what that method returned.
         return this.m_cardConfiguratorCores.All(r => r.ConfigurationState == ConfigurationState.Configured || r.ConfigurationState == ConfigurationState.ActivationCancelled);
      }


      public IEnumerable<ConfigurationResult> GetConfigurationResults()
      {
         // Returns the list itself, so its contents change when the next cycle clears and refills
         // it.
         return this.m_configurationSetResults;
      }

      #endregion
   }

internal static class ConfigurationResultRollbackHelper
   {
      /// <summary>
      /// Only Telvodex2Card results in Ok, Warning or Activated state qualify; Error qualifies unless
      /// it is a connection-type failure. An Error whose exception is not an XnpException has a
      /// null errorCode, passes every comparison, and is rolled back. Failed, ActivationCancelled
      /// and NotApplicable never qualify.
      /// </summary>
      internal static bool CanBeRollback(ConfigurationResult result)
      {
         // This is null when the exception is missing or is not an XnpException.
         var errorCode = (result.Exception as XnpException)?.ErrorCode;

         if (result.ConfigurationNode is not Telvodex2Card || result.ConfigurationState == ConfigurationState.NotConfigured)
         {
            return false;
         }

         switch (result.ConfigurationState)
         {
            case ConfigurationState.Configured:
            case ConfigurationState.AlreadyConfigured:
            case ConfigurationState.Activated:
               return true;
            // A failure caused by one of these four connection errors is not rolled back; any
            // other code, or a null code, is. Example: ConfigurationFailed with a Timeout
            // XnpException gives false, and with an InvalidOperationException gives true.
            case ConfigurationState.ConfigurationFailed:
               return errorCode != XnpErrorCode.ConnectionRefused &&
                      errorCode != XnpErrorCode.Timeout &&
                      errorCode != XnpErrorCode.ConnectionTimeout &&
                      errorCode != XnpErrorCode.SocketCommunicationError;
            // ActivationCancelled, RollbackFailed and every other remaining state are never rolled
            // back.
            default:
               return false;
         }
      }
   }
