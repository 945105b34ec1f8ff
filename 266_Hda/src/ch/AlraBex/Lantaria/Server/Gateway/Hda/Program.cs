/*
 * Defines one shared identity for this gateway component, built from a fixed GUID, the gateway
 * provider kind and a name taken from resources.
 */
using System;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Server;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.Gateway.Hda.Properties;

namespace ch.AlraBex.Lantaria.Server.Gateway.Hda
{
	static class ComponentProperties
	{
		/// <summary>
		/// Built once, on first use of the class; because the GUID is a literal, every run gets the
		/// same identifier.
		/// </summary>
		public static readonly ComponentIdentifier ComponentId = new ComponentIdentifier(
			new Guid("edb42761-3883-46ca-aae4-aa352714f7ae"),
			ComponentIdentifierProvider.Gateway,
			Properties.Resources.Component_Name,
			true);
	}
}
