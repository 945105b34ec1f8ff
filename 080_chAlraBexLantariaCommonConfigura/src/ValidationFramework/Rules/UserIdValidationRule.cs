/*
 * Fails a configuration node whose full user ID, as seen through one configuration view, is also
 * held by another node in the same tree. The first check in a validation run walks the tree from
 * its root and caches every non-empty ID in the validation context. Later checks with the same
 * view reuse that list. A node passes if it is not a ConfigurationNode, has no root, or has an
 * empty ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ch.AlraBex.Lantaria.Localization.Common;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using IConfigurationValidable = ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework.IConfigurationValidable;
namespace ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;

public class UserIdValidationRule<T>
        : ValidationRule<T, string>
        where T : IConfigurationValidable
{
    /// <summary>
    /// This is the fixed part of the cache key. Pairing it with the view keeps the lists for
    /// different views apart.
    /// </summary>
    private static readonly Guid _cacheKey = new Guid("43B7EA7C-5058-4B10-821C-1DFB9435CA42");
    private readonly ConfigurationView _view;

    public UserIdValidationRule(
            ValidationResultLevel level,
            Expression<Func<T, string>> valueGetter,
            ConfigurationView view,
            Func<T, string> errorTemplate = null,
            Func<T, bool> isApplicable = null,
            Expression<Func<T, object>> propertyChainGetterOverride = null)
            : base(
                level,
                errorTemplate ?? (_ => ValidationRule.IsUserIdIsValidValidation_DefaultMessage),
                valueGetter,
                isApplicable,
                propertyChainGetterOverride)
    {
        _view = view;
    }

    public override bool Validate(T validable, ValidationContext validationContext, out ValidationResult error)
    {
        ConfigurationNode configurationNode = validable as ConfigurationNode;
        ICymeDorConfiguration configuration = configurationNode?.Root;

        if (configuration is not null)
        {
            string myFullUserId = configurationNode.GetFullUserId(_view);
            if (!string.IsNullOrEmpty(myFullUserId))
            {
                // The ID list is built once per validation context and view, and shared by every
                // node checked in that run with the same view.
                object cacheKey = Tuple.Create(_cacheKey, _view);
                // Tuple.Create compares by its items, so another instance of this rule with the
                // same view finds the same cached list.
                if (!validationContext.TryGetCache(cacheKey, out List<string> allUserIds))
                {
                    allUserIds = BuildAllUserIds(configuration);
                    validationContext.AddCache(cacheKey, allUserIds);
                }

                // The list includes this node's own ID, so a count above one means at least one
                // other node shares it. For example, two nodes with the same ID give a count of 2,
                // and both fail.
                if (allUserIds.Count(s => s == myFullUserId) > 1)
                {
                    error = GenerateResult(validable);
                    return allUserIds.Count(s => s == myFullUserId) <= 1;
                }
            }
        }

        error = null;
        return true;
    }

    private List<string> BuildAllUserIds(ICymeDorConfiguration configuration)
    {
        List<string> userIds = new List<string>();
        // Visited nodes are recorded, so a node reached twice adds its ID only once and the walk
        // cannot loop.
        HashSet<object> alreadyDone = new HashSet<object>();
        // A root that is not a ConfigurationNode yields an empty list, so every node then passes.
        if (configuration is ConfigurationNode configurationNode)
        {
            BuildAllUserIds(configurationNode, userIds, alreadyDone);
        }

        return userIds;
    }

    private void BuildAllUserIds(ConfigurationNode currentNode, List<string> userIds, HashSet<object> alreadyDone)
    {
        if (alreadyDone.Contains(currentNode))
        {
            return;
        }

        alreadyDone.Add(currentNode);

        string fullUserId = currentNode.GetFullUserId(_view);
        if (!string.IsNullOrEmpty(fullUserId))
        {
            userIds.Add(fullUserId);
        }

        foreach (ConfigurationNode child in ((IConfigurationNode)currentNode).GetChildren(_view))
        {
            BuildAllUserIds(child, userIds, alreadyDone);
        }
    }
}
