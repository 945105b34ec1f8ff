/*
 * Declares the fixed identifier of the duration-counters post-processing component, tied to the
 * post-processing provider and the display name taken from resources.
 */
using System;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.PostProcessing.DurationCounters.Properties;

namespace ch.AlraBex.Lantaria.Server.PostProcessing.DurationCounters
{
	internal static class ComponentIdentifierDefinition
	{
		public static readonly ComponentIdentifier ComponentId = new ComponentIdentifier(new Guid("{72A2D034-33D4-4805-BBAF-8EB86695054E}"), ComponentIdentifierProvider.PostProcessing, Properties.Resources.Component_Name, true);
	}
}
