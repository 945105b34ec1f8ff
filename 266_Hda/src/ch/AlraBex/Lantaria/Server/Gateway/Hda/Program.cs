using System;
using System.Ext;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Server;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.Gateway.Hda.Properties;

namespace ch.AlraBex.Lantaria.Server.Gateway.Hda
{
	static class ComponentProperties
	{
		/// <summary>
		/// Built once when the class is first used, so every caller shares one component identity
		/// instance.
		/// </summary>
		public static readonly ComponentIdentifier ComponentId = new ComponentIdentifier(
			new Guid(""),
			ComponentIdentifierProvider.Gateway,
			Resources.Component_Name,
			true);
	}
}
