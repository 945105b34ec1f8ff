/*
 * Builds a two-level results tree for Belrevia activation, with racks at the top and the results
 * of each rack's activated cards beneath them. A rack row's status is derived from its cards, and
 * any row whose result can be rolled back starts selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Configuration.Belrevia;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Client.Configurator.Belrevia.Properties;

namespace ch.AlraBex.Lantaria.Client.Configurator.Belrevia
{
    /// <summary>
    /// Shows results grouped by rack. There is one top-level row per rack with at least one
    /// activated Belrevia card in the results, and that rack's cards sit under it.
    /// </summary>
    internal class Telvodex2ConfigurationResultsForm : ConfigurationResultsForm
    {
        /// <summary>
        /// The results must hold a result for every activated Belrevia card they refer to, because
        /// each card's own result is looked up again here by its node.
        /// </summary>
        public Telvodex2ConfigurationResultsForm(IEnumerable<ConfigurationResult> results)
        {
            ConstructTree(results);
        }

        private void ConstructTree(IEnumerable<ConfigurationResult> configurationSetResults)
        {
            // Only activated Belrevia cards are counted. The query is deferred, so every Contains
            // below runs it again over the results.
            var cards = configurationSetResults.Select(r => r.ConfigurationNode).OfType<Telvodex2Card>().Where(c => c.ActivationState == ActivationState.Active);
            // Distinct keeps one top-level row per rack even when several of its cards appear in
            // the results.
            foreach (var rack in cards.Select(m => m.Rack).Distinct())
            {
                // The rack starts as Configured and can only be downgraded. It never takes a
                // card's exact failure kind, so an ActivationFailed card still marks the rack
                // ConfigurationFailed.
                var rackResult = new ConfigurationResult { ConfigurationNode = rack, ConfigurationState = ConfigurationState.Configured };

                int errors = 0;
                // Walking rack.Cards rather than the results puts the child rows in the rack's own
                // card order. First cannot miss here, because every card in cards came from a
                // result.
                foreach (var card in rack.Cards.OfType<Telvodex2Card>().Where(c => cards.Contains(c)))
                {
                    var cardResult = configurationSetResults.First(r => r.ConfigurationNode == card);
                    if (cardResult.ConfigurationState == ConfigurationState.ConfigurationFailed ||
                        cardResult.ConfigurationState == ConfigurationState.ActivationFailed)
                    {
                        errors++;
                        rackResult.ConfigurationState = ConfigurationState.ConfigurationFailed;
                    }
                }
                var rackNode = AppendTreeListNode(rackResult, null, ConfigurationResultRollbackHelper.CanBeRollback(rackResult));
                if (errors > 0)
                {
                    // With three failed cards, the multiple-errors text is formatted with 3.
                    // Exactly one failure uses the single-error text, and none leaves
                    // AdditionalInfo unset.
                    rackResult.AdditionalInfo = errors == 1 ? Properties.Resources.ActivateConfiguration_Msg_VM600Rack_Has_One_error :
                                                      string.Format(Properties.Resources.ActivateConfiguration_Msg_VM600Rack_Has_Multiple_errors, errors);
                }

                foreach (var card in rack.Cards.OfType<Telvodex2Card>().Where(c => cards.Contains(c)))
                {
                    var cardResult = configurationSetResults.First(r => r.ConfigurationNode == card);
                    var isSelected = ConfigurationResultRollbackHelper.CanBeRollback(cardResult);
                    // A card row is selected exactly when its result can be rolled back, which
                    // matches the flag passed when the row is appended.
                    AppendTreeListNode(cardResult, rackNode, isSelected).Selected = isSelected;
                }
                rackNode.ExpandAll();
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Telvodex2ConfigurationResultsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(351, 321);
            this.Name = "Telvodex2ConfigurationResultsForm";
            this.ResumeLayout(false);
        }
    }
}
