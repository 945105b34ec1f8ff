using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.Configurator.Common;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms
{
    internal class ErrorForm : ConfigurationResultsForm
    {
        public ErrorForm(IEnumerable<ConfigurationResult> results)
        {
            foreach (ConfigurationResult result in results)
            {
                bool canBeRollback = ConfigurationResultsHandler.CanBeRollback(result);
                AppendTreeListNode(result, null, canBeRollback).Selected = canBeRollback;
            }
        }
    }
}
