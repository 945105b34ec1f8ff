/*
 * Configuration node that supplies common nodes, the node types to display, and a configuration
 * view.
 */
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula;

public interface IConditionFormulaOwner : IConfigurationNode
{
    IEnumerable<IConfigurationNode> GetCommonNodes();
    IEnumerable<ConfigurationNodeType> GetDisplayedNodeTypes();
    ConfigurationView GetConfigurationView();
}
