/*
 * Singleton registry of device rules grouped by configuration node type, consulted to decide
 * whether a node type may target a slot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;

namespace ch.AlraBex.Lantaria.Configuration.Utils.DeviceRule
{
    public class DeviceRuleManager
    {
        public static DeviceRuleManager Instance { get; } = new DeviceRuleManager();

        private readonly Dictionary<ConfigurationNodeType, List<IDeviceRule>> _rules = new Dictionary<ConfigurationNodeType, List<IDeviceRule>>();

        private DeviceRuleManager() { }

        public void RegisterRule(IDeviceRule rule)
        {
            // The list for a device type is created on its first registration; registering the
            // same rule twice adds it twice.
            if (!_rules.TryGetValue(rule.DeviceType, out var list))
            {
                list = new List<IDeviceRule>();
                _rules[rule.DeviceType] = list;
            }
            list.Add(rule);
        }

        public bool IsTargetAllowed(ConfigurationNodeType configurationNodeType, ISlot slot)
        {
            // A target is allowed when no rules exist for the type; otherwise every rule must
            // allow the slot. For example, one refusing rule among three makes the result false.
            return !_rules.TryGetValue(configurationNodeType, out var list) ||
                   list.All(r => r.IsTargetAllowed(slot));
        }

        public bool IsTargetAllowed(IConfigurationNode node, ISlot slot)
        {
            return IsTargetAllowed(node.Type, slot);
        }
    }
}
