/*
 * Holds one identifier for the gateway component, built once when the class is first used.
 */
using System;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.Gateway.Csv.Properties;

internal static class GatewayComponent
{
   /// <summary>
   /// If the table string is not in a GUID format, new Guid throws and the class's static
   /// initialization fails.
   /// </summary>
   public static readonly ComponentIdentifier ComponentId = new ComponentIdentifier(new Guid(StringTable.Get(26438)), ComponentIdentifierProvider.Gateway, Resources.Component_Name, true);
}
