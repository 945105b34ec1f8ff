/*
 * Checks that a configuration node's full user id, as produced for one view, is unique across the
 * whole configuration it belongs to. The first check in a validation session walks the tree from
 * the root, collects every non-empty id and stores the list in the session cache. Later checks for
 * the same view reuse that list instead of walking again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators
{
    public class UserIdValidator<TValidable> : ConfigurationValidatorBase<TValidable, string>
    {
        private readonly ConfigurationView m_view;
        /// <summary>
        /// The static key, paired with the view, makes all instances in one session with the same
        /// view share the cached id list.
        /// </summary>
        private static readonly object m_cacheKey = new object();

        public override Guid DefaultResultMessageId => LantariaValidationResultMessageProvider.UserIdNotUnique;

        public UserIdValidator(ConfigurationView view)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }
            m_view = view;
        }

        public override bool IsValid(TValidable validable, Func<TValidable, string> propertyGetter, IConfigurationValidationSession validationSession)
        {
            // Validables that are not a ConfigurationNode, and nodes without a root, pass without
            // checking.
            var node = validable as ConfigurationNode;
            var configuration = node?.Root;
            if (configuration == null)
            {
                return true;
            }
            var id = node.GetFullUserId(m_view);
            // Nodes with no id pass, and empty ids are also left out of the collected list.
            if (string.IsNullOrEmpty(id))
            {
                return true;
            }
            // Tuple equality compares its items, so a new tuple with the same view finds the same
            // cache entry.
            object cacheKey = Tuple.Create(m_cacheKey, m_view);
            if (!validationSession.TryGetCache<object, List<string>>(cacheKey, out var listId))
            {
                listId = BuildAllUserIds(configuration);
                validationSession.AddCache(cacheKey, listId);
            }
            // The node's own id is in the list, so one occurrence is expected; with "Pump.A"
            // present twice, the count is 2 and the check fails.
            return listId.Count(s => s == id) <= 1;
        }

        protected override IEnumerable<object> GetSpecificMessageArguments(TValidable validable, Func<TValidable, string> propertyGetter, IConfigurationNode configurationNode, PropertyInfo property, IConfigurationValidationSession validationSession)
        {
            // The validable is cast directly to ConfigurationNode, and the message argument is its
            // full id for the view.
            return new object[] { ((ConfigurationNode)(object)validable).GetFullUserId(m_view) };
        }

        private List<string> BuildAllUserIds(ICymeDorConfiguration configuration)
        {
            var result = new List<string>();
            var alreadyDone = new HashSet<object>();
            // A configuration that is not a ConfigurationNode yields an empty list, so every id
            // counts as unique.
            var rootGroup = configuration as ConfigurationNode;
            if (rootGroup != null)
            {
                BuildAllUserIds(rootGroup, result, alreadyDone);
            }
            return result;
        }

        private void BuildAllUserIds(ConfigurationNode currentNode, List<string> userIds, HashSet<object> alreadyDone)
        {
            // The visited set stops a node that is reachable along several paths from being walked
            // or counted twice.
            if (alreadyDone.Contains(currentNode))
            {
                return;
            }
            alreadyDone.Add(currentNode);
            var id = currentNode.GetFullUserId(m_view);
            if (!string.IsNullOrEmpty(id))
            {
                userIds.Add(id);
            }
            foreach (ConfigurationNode child in currentNode.GetChildren(m_view))
            {
                BuildAllUserIds(child, userIds, alreadyDone);
            }
        }
    }
}
