/*
 * Holds the one component identifier for the OPC UA data server, built from a fixed GUID, the
 * data-server category and the resource name.
 */
using System;
using ch.AlraBex.Lantaria.Server.Common;

namespace ch.AlraBex.Lantaria.Server.DataServers.OpcUa
{
	internal static class OpcUaDsComponentId
	{
		public static readonly ComponentIdentifier ComponentId = new(new Guid("a0ddfe82-1d66-4f3e-ada1-010694f95fb9"),
			ComponentIdentifierProvider.DataServer,
			Properties.Resources.Component_Name, true);
	}
}
