/*
 * Indexes the given actions by category once at construction, then answers lookups by filtering
 * one category's actions through each action's own compatibility check against the target nodes.
 */
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ActionBar;

using ch.AlraBex.Lantaria.Common.Configuration;

using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Configurators.Services.Core.ActionBar
{
    public class ActionService : IActionService
    {
        public ActionService ( IAction[] actions )
        {
            foreach ( var action in actions )
            {
                // Actions sharing a category go into one list in the order given, and the same
                // action passed twice is listed twice.
                if ( !_actions.ContainsKey ( action.ActionCategory ) )
                {
                    _actions[action.ActionCategory] = new List<IAction> ();
                }

                _actions[action.ActionCategory].Add ( action );
            }
        }

        public IEnumerable<IAction> GetCompatibleActions ( Guid actionCategory, IEnumerable<IConfigurationNode> targetConfigurationNodes )
        {
            if ( !_actions.TryGetValue ( actionCategory, out var actions ) )
            {
                return Enumerable.Empty<IAction> (); // return an empty set if no action is registered for this specified category
            }

            // ToList runs IsCompatible once per action now and returns a new list, so callers
            // cannot alter the stored one.
            return actions.Where ( a => a.IsCompatible ( targetConfigurationNodes ) ).ToList ();
        }

        private readonly Dictionary<Guid, List<IAction>> _actions = new Dictionary<Guid, List<IAction>> ();
    }
}
