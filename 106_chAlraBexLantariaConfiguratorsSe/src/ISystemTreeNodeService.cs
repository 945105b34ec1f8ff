/*
 * Declares a query for all configuration node types displayed in the system tree.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;

public interface ISystemTreeNodeService
{
    IEnumerable<ConfigurationNodeType> GetAllDisplayedNodeTypes();
}
