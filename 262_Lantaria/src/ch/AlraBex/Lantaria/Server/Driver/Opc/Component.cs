/*
 * Holds the fixed identifier that registers the OPC driver as a driver-type component.
 */
using System;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.Driver.Opc.Properties;

namespace ch.AlraBex.Lantaria.Server.Driver.Opc
{
    internal static class Component
    {
        /// <summary>
        /// Static, so every OpcServerDriver returns this same instance from ComponentId.
        /// </summary>
        public static readonly ComponentIdentifier ComponentId = new ComponentIdentifier(new Guid("1a51f7a8-4da6-48d7-a003-b485d1f9177d"), ComponentIdentifierProvider.Driver, Properties.Resources.Component_Name, true);
    }
}
