/*
 * Checks whether the number of active OPC data entities in the whole configuration stays within
 * the licensed client tag count. IsValid applies only to properties whose type matches a
 * collection of OpcDataEntity and returns early when that collection has no active entries.
 * Otherwise it collects every OpcDataEntity node in the scope found for Root, counts the active
 * ones, and compares that count with GetAllowedClientTagCount, which reads the limit from
 * LicenseManager and falls back to zero.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Configuration.Opc;
using ch.AlraBex.Lantaria.Licensing;
using ch.AlraBex.Lantaria.Opc.Licensing;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Configuration.Validation
{
    internal class LicenseClientTagCountValidator : Validator
    {
        #region Overrides of Validator

        public override bool IsValid(IConfigurationNode configurationNode, PropertyInfo property)
        {
            if (MatchTypes(property.PropertyType, typeof(IEnumerable<OpcDataEntity>)))
            {
                var enabledTags = (property.GetValue(configurationNode) as IEnumerable<OpcDataEntity>)
                   .Where(b => b.ActivationState.HasFlag(ActivationState.Active)
               );

                // The early exit looks only at this property's own collection, so active tags
                // elsewhere are not checked when this one has none.
                if (enabledTags.Count() == 0) // no tags enabled => nothing to validate
                {
                    return true;
                }

                List<IConfigurationNode> tagsInConfigurationNodes = new List<IConfigurationNode>();
                IConfigurationNode node = GetScope(configurationNode, nameof(IConfigurationNode.Root));

                FindNodesInScope(node, typeof(OpcDataEntity), tagsInConfigurationNodes, true);

                // The count covers all active entities found in the scope, not only those of this
                // property: 3 active here plus 5 elsewhere gives 8, which is compared against the
                // limit.
                var enabledTagsInConfigurationNode = tagsInConfigurationNodes.Cast<OpcDataEntity>().Where(b => b.ActivationState.HasFlag(ActivationState.Active));
                int enabledOpcTagCount = enabledTagsInConfigurationNode.Count();

                int possibleOpcTags = GetAllowedClientTagCount();

                // With a limit of zero, any active tag makes validation fail.
                return enabledOpcTagCount <= possibleOpcTags;
            }
            else
            {
                // Properties of any other type are rejected with an exception rather than reported
                // as invalid.
                throw new NotSupportedException(nameof(OpcDataEntity.ActivationState));
            }
        }

        /// <summary>
        /// Evaluates and returns the currently allowed client tag count
        /// </summary>
        /// <returns></returns>
        public static int GetAllowedClientTagCount()
        {
            // When the license does not provide the value, the limit becomes 0.
            if (!LicenseManager.TryGetInformation<int>(OpcProductInfoParser.Instance, (int)OpcProductInfoParser.OpcProperty.ClientTagsNumber, out int currentValue))
            {
                currentValue = 0;
            }
            return currentValue;
        }

        #endregion Overrides of Validator
    }
}
