/*
 * Checks that newly added OPC UA client tags and states stay within the licensed count. The check
 * runs only when the validated collection holds at least one entity flagged New. The whole
 * "NodeList" scope is then counted, tags and states together, against one shared licence figure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.Licensing;
using ch.AlraBex.Lantaria.Opc.Licensing;
using ch.AlraBex.Lantaria.OpcUa.Client.Configuration.StateEntities;
namespace ch.AlraBex.Lantaria.Configuration.Validation;

internal class OpcUaLicenseClientTagAndStateCountValidator : Validator
{
    public override bool IsValid(IConfigurationNode configurationNode, PropertyInfo property)
    {
        // If nothing in this collection is new, the licence cannot be exceeded by this property,
        // so validation passes early.
        if (property.GetValue(configurationNode) is IEnumerable<OpcUaDataEntity> opcUaDataEntities)
        {
            if (opcUaDataEntities.Count((OpcUaDataEntity b) => (b.ActivationState & ActivationState.New) == ActivationState.New) == 0)
            {
                return true;
            }
            return IsValid(configurationNode);
        }
        if (property.GetValue(configurationNode) is IEnumerable<OpcUaStateEntity> opcUaStateEntities)
        {
            if (opcUaStateEntities.Count((OpcUaStateEntity b) => (b.ActivationState & ActivationState.New) == ActivationState.New) == 0)
            {
                return true;
            }
            return IsValid(configurationNode);
        }
        // Any other property type is treated as a misuse of the attribute.
        throw new NotSupportedException("This validator can only be used on a property of type 'IEnumerable<OpcUaDataEntity>' or 'IEnumerable<OpcUaStateEntity>'");
    }

    public static int GetAllowedClientTagAndStateCount()
    {
        // Reads licence entry 1 through the OPC product parser. If no entry exists, zero is
        // allowed, so any new tag or state then fails.
        if (!LicenseManager.TryGetInformation<int>(OpcProductInfoParser.Instance, 1, out var information))
        {
            return 0;
        }
        return information;
    }

    private bool IsValid(IConfigurationNode configurationNode)
    {
        List<IConfigurationNode> result = new List<IConfigurationNode>();
        // Searches recursively from the "NodeList" scope so that entities in every block are
        // counted, not just those in the validated collection.
        FindNodesInScope(GetScope(configurationNode, "NodeList"), typeof(OpcUaDataEntity), result, recurse: true);
        int activationPendingOpcUaDataEntities = (from OpcUaDataEntity b in result.Cast<OpcUaDataEntity>()
                                                  where (b.ActivationState & ActivationState.New) == ActivationState.New
                                                  select b).Count();
        List<IConfigurationNode> list = new List<IConfigurationNode>();
        FindNodesInScope(GetScope(configurationNode, "NodeList"), typeof(OpcUaStateEntity), list, recurse: true);
        int activationPendingOpcUaStateEntities = (from OpcUaStateEntity b in list.Cast<OpcUaStateEntity>()
                                                   where (b.ActivationState & ActivationState.New) == ActivationState.New
                                                   select b).Count();
        int allowedClientTagAndStateCount = GetAllowedClientTagAndStateCount();
        // For example, 3 new tags and 2 new states against a licence of 4 gives 5 > 4, so the
        // check fails.
        return activationPendingOpcUaDataEntities + activationPendingOpcUaStateEntities <= allowedClientTagAndStateCount;
    }
}
