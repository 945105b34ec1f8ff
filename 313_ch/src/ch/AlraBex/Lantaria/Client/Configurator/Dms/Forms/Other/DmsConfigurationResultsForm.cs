/*
 * Builds a two-level activation results tree. Each measurement block that owns an active DMS
 * module gets one parent row, built from a result created here, and that block's active modules
 * sit beneath it with their own results. A block is marked failed when any of its modules failed
 * or was rolled back. Its message gives the number of such modules, and the first of them is
 * preselected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using DevExpress.XtraTreeList.Nodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Forms.Other
{
    class DmsConfigurationResultsForm : ConfigurationResultsForm
    {
        public DmsConfigurationResultsForm(IEnumerable<ConfigurationResult> results) : base()
        {
            ConstructTree(results);
        }

        private void ConstructTree(IEnumerable<ConfigurationResult> configurationSetResults)
        {
            // Keeps only active DMS modules. The query is deferred, so it runs again each time
            // Contains is called on it below.
            var dmsModules = from m in configurationSetResults.Select(r => r.ConfigurationNode)
                             .OfType<DmsModule>()
                             where m.ActivationState == ActivationState.Active
                             select m;
            // Distinct yields one parent row per block, even when several of its modules appear in
            // the results.
            foreach (var meas in dmsModules.Select(m => m.MeasurementBlock).Distinct())
            {
                // The block result starts as Configured. It switches to ConfigurationFailed as
                // soon as one module failed or was rolled back.
                ConfigurationResult currentMeasConfigResult = new ConfigurationResult(){ConfigurationNode = meas, ConfigurationState = ConfigurationState.Configured};
                int count = 0;
                DmsModule erroredModule = null;
                foreach (var module in meas.Modules.Where(m => dmsModules.Contains(m)))
                {
                    // First would throw if a module had no result. Every module reaching here
                    // passed the Contains filter, so a matching result exists.
                    var configResult = configurationSetResults.First(r => r.ConfigurationNode == module);
                    if (configResult.ConfigurationState == ConfigurationState.ConfigurationFailed ||
                        configResult.ConfigurationState == ConfigurationState.Rollbacked)
                    {
                        count++;
                        currentMeasConfigResult.ConfigurationState = ConfigurationState.ConfigurationFailed;
                        if (erroredModule == null)
                        {
                            erroredModule = module;
                        }
                    }
                }
                
                TreeListNode measNode = AppendTreeListNode(currentMeasConfigResult, null, ConfigurationResultsHelper.CanBeRollback(currentMeasConfigResult));
                if (count > 0)
                {
                    // With one failing module the single-error text is used. With, say, three, the
                    // multiple-errors text is formatted with 3.
                    currentMeasConfigResult.AdditionalInfo = count == 1 ? global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ActivateConfiguration_Msg_MeasurementBlock_Has_One_error : String.Format(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ActivateConfiguration_Msg_MeasurementBlock_Has_Multiple_errors, count);
                }
                // This second pass walks the same modules in the same order, now that the parent
                // row exists to attach them to.
                foreach (var module in meas.Modules.Where(m => dmsModules.Contains(m)))
                {
                    var configResult = configurationSetResults.First(r => r.ConfigurationNode == module);
                    TreeListNode child = AppendTreeListNode(configResult, measNode, ConfigurationResultsHelper.CanBeRollback(configResult));
                    // Only the first failing module is selected, even when several failed.
                    if (module == erroredModule)
                    {
                        child.Selected = true;
                    }
                    
                }
                measNode.ExpandAll();
            }

        }


    }
}
