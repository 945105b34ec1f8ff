/*
 * Declares a lookup that returns the actions of one category that fit the given target
 * configuration nodes.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ActionBar;

public interface IActionService
{
    IEnumerable<IAction> GetCompatibleActions(Guid actionCategory, IEnumerable<IConfigurationNode> targetConfigurationNodes);
}
