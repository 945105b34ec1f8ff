/*
 * Exposes one shared driver component identifier, built from a looked-up Guid string and a
 * resource name.
 */
using System;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.Driver.Xmc.Properties;

internal static class ComponentInfo
{
    /// <summary>
    /// Built once during type initialization; a looked-up string that is not a valid Guid makes the
    /// Guid constructor throw.
    /// </summary>
    public static readonly ComponentIdentifier ComponentId = new ComponentIdentifier(new Guid(StringTable.Get(5363)), ComponentIdentifierProvider.Driver, Resource.Component_Name, true);
}
