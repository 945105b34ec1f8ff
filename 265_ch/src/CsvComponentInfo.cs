/*
 * Defines the fixed component identifier for the CSV gateway: a constant GUID, the gateway
 * provider category and a localized display name.
 */
using System;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.Gateway.Csv.Properties;

internal static class CsvComponentInfo
{
    public readonly static ComponentIdentifier ComponentId = new ComponentIdentifier(
            new Guid("3aec7416-47eb-44d7-8a55-3ad4a39a8f8e"), 
            ComponentIdentifierProvider.Gateway, 
            Resources.Component_Name, 
            true);
}
