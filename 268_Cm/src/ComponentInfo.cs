/*
 * Exposes one static component identifier, created once at type initialization, for
 * post-processing code to reference.
 */
using System;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.PostProcessing.Cm.Properties;

internal static class ComponentInfo
{
	/// <summary>
	/// If the table entry is not valid GUID text, first use of the class throws
	/// TypeInitializationException.
	/// </summary>
	public static readonly ComponentIdentifier ComponentId = new ComponentIdentifier(new Guid(StringTable.Get(7539)), ComponentIdentifierProvider.PostProcessing, Resources.Component_Name, true);
}
