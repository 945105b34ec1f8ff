/*
 * Declares a named action with an icon and a category Guid, which is tested against and run on a
 * set of target configuration nodes.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ActionBar;

public interface IAction
{
    Guid ActionCategory { get; }

    string Name { get; }

    Uri Icon { get; }

    bool IsCompatible(IEnumerable<IConfigurationNode> targetConfigurationNodes);

    /// <summary>
    /// Parameters default to null when callers omit them.
    /// </summary>
    bool CanBeExecuted(IEnumerable<IConfigurationNode> targetConfigurationNodes, IActionParameters parameters = null);

    void Execute(IEnumerable<IConfigurationNode> targetConfigurationNodes, IActionParameters parameters = null);
}
