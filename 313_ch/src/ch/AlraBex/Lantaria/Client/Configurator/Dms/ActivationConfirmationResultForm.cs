/*
 * Builds the results tree after a DMS activation. It shows only results whose node is a DmsModule
 * still in the New activation state, grouped under a synthesized row per measurement block that
 * summarizes how many of its modules failed. The first failing module of each block is
 * preselected.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Configuration.Dms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms;

sealed class ActivationConfirmationResultForm : ConfigurationResultsForm
{
    public ActivationConfirmationResultForm(IEnumerable<ConfigurationResult> results)
    {
        ConstructTree(results);
    }

    void ConstructTree(IEnumerable<ConfigurationResult> configurationSetResults)
    {
        // Lazy query; it is evaluated again each time Contains is called on it in the loops below.
        IEnumerable<DmsModule> dmsModules =
            configurationSetResults.Select(r => r.ConfigurationNode).OfType<DmsModule>()
                .Where(m => m.ActivationState == ActivationState.New);

        IEnumerable<DmsMeasurementBlock> allMeasurementBlocks = dmsModules.Select(m => m.MeasurementBlock).Distinct();

        foreach (var currentMeasurementBlock in allMeasurementBlocks)
        {
            // The block has no result of its own, so one is built here; it stays Configured unless
            // a module under it fails.
            var mbTreeListResult = new ConfigurationResult()
            {
                ConfigurationNode = currentMeasurementBlock,
                ConfigurationState = ConfigurationState.Configured
            };
            var errorCount = 0;
            DmsModule firstModuleWithError = null;
            foreach (var module in currentMeasurementBlock.Modules.Where(m => dmsModules.Contains(m)))
            {
                var result = configurationSetResults.First(r => r.ConfigurationNode == module);

                // Configured, AlreadyConfigured and PartiallyFailed count as success; any other
                // state counts as an error and marks the whole block failed.
                if ((result.ConfigurationState == ConfigurationState.Configured)
                    || (result.ConfigurationState == ConfigurationState.AlreadyConfigured)
                    || (result.ConfigurationState == ConfigurationState.PartiallyFailed))
                {
                    continue;
                }
                else
                {
                    errorCount++;
                    mbTreeListResult.ConfigurationState = ConfigurationState.ConfigurationFailed;

                    if (firstModuleWithError == null)
                    {
                        firstModuleWithError = module;
                    }
                }
            }

            var measurementBlockTreeNode = AppendTreeListNode(mbTreeListResult, null,
                ConfigurationResultsHandler.CanBeRollback(mbTreeListResult));

            if (errorCount > 0)
            {
                // A single error picks the singular message; otherwise the count is formatted in.
                // For example, two failing modules out of three give the multiple-errors text with
                // 2.
                mbTreeListResult.AdditionalInfo = errorCount == 1
                    ? global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ActivateConfiguration_Msg_MeasurementBlock_Has_One_error
                    : string.Format(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ActivateConfiguration_Msg_MeasurementBlock_Has_Multiple_errors,
                        errorCount);
            }

            // Second pass appends the module rows in the block's order, now that the block row
            // they hang under exists.
            foreach (var module in currentMeasurementBlock.Modules.Where(m => dmsModules.Contains(m)))
            {
                var result = configurationSetResults.First(r => r.ConfigurationNode == module);

                var moduleTreeNode = AppendTreeListNode(result, measurementBlockTreeNode,
                    ConfigurationResultsHandler.CanBeRollback(result));

                // Only the first failing module found in the first pass is selected, so the user
                // lands on it.
                if (module == firstModuleWithError)
                {
                    moduleTreeNode.Selected = true;
                }
            }

            measurementBlockTreeNode.ExpandAll();
        }
    }
}
