/*
 * Abstract IAction base that stores an action's category key, display name and icon once at
 * construction, and leaves subclasses to decide for a set of target nodes whether the action fits,
 * whether it can run now, and how it runs.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ActionBar
{
    public abstract class BaseDelegateAction : IAction
    {
        public Guid ActionCategory { get; }
        public string Name { get; }
        public Uri Icon { get; }

        protected BaseDelegateAction(Guid actionCategory, string name, Uri icon)
        {
            this.ActionCategory = actionCategory;
            this.Name = name;
            this.Icon = icon;
        }

        public abstract bool IsCompatible(IEnumerable<IConfigurationNode> targetConfigurationNodes);
        /// <summary>
        /// Parameters default to null, so implementations are called both with and without them.
        /// </summary>
        public abstract bool CanBeExecuted(IEnumerable<IConfigurationNode> targetConfigurationNodes, IActionParameters? parameters = default);
        public abstract void Execute(IEnumerable<IConfigurationNode> targetConfigurationNodes, IActionParameters? parameters = default);
    }
}
