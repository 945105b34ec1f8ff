/*
 * Declares a provider of the configuration node types shown in the system tree.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;

public interface ISystemTreeNodeProvider
{
    IEnumerable<ConfigurationNodeType> GetDisplayedNodeTypes();
}
