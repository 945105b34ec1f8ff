using System.Collections.Generic;
using ch.AlraBex.Lantaria.AccessRights;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Nodes;
using System.Linq;
using System;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions
{

    /// <summary>
    /// Base class for actions that are "standard", that are create an action inside a category (i.e. not a ToolStrip button).
    /// <para/>
    /// This class accepts one or more <see cref="ISystemManagerNode"/> that are <see cref="IAccessRightsNode"/>s,
    /// so that tests for authorization can be done.
    /// </summary>
    public abstract class BaseStandardActionDescriptorOld : BaseActionDescriptorOld
    {
        private readonly LantariaRole[] _authorizedRoles;

        /// <summary>
        /// Initializes a new instance of the <see cref = "BaseStandardActionDescriptorOld" /> class.
        /// </summary>
        /// <param name = "identifier">The identifier.</param>
        /// <param name = "authorizedRoles">The authorized roles.</param>
        protected BaseStandardActionDescriptorOld(Guid identifier, params LantariaRole[] authorizedRoles)
            : base(identifier)
        {
            _authorizedRoles = authorizedRoles;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref = "BaseStandardActionDescriptorOld" /> class.
        /// </summary>
        /// <param name = "identifier">The identifier.</param>
        /// <param name = "authorizedRoles">The authorized roles.</param>
        protected BaseStandardActionDescriptorOld(string identifier, params LantariaRole[] authorizedRoles)
            : base(identifier)
        {
            _authorizedRoles = authorizedRoles;
        }

        /// <inheritdoc />
        public override bool IsAuthorized(IEnumerable<ISystemManagerNode> selectedNodes)
        {
            bool isAuthorized = false;

            // With no selected nodes or no roles given, the action is never authorized.
            if (selectedNodes.Count() > 0 && _authorizedRoles.Length > 0)
            {
                // Every selected node must implement IAccessRightsNode, otherwise Cast throws
                // while enumerating.
                foreach (var node in selectedNodes.Cast<IAccessRightsNode>())
                {
                    foreach (LantariaRole authorizedRole in _authorizedRoles)
                    {
                        // One matching role on any single selected node is enough; the remaining
                        // nodes are not checked.
                        isAuthorized = LantariaPrincipal.IsCurrentInRole(node.Prefix, authorizedRole);
                        if (isAuthorized)
                        {
                            break;
                        }
                    }

                    if (isAuthorized)
                    {
                        break;
                    }
                }
            }

            return isAuthorized;
        }
    }
}
