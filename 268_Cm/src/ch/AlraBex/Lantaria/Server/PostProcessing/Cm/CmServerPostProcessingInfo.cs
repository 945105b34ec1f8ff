/*
 * Defines the fixed component identifier for this post-processing component, using a constant
 * GUID, the post-processing parent, the localised name and a true flag.
 */
using System;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.PostProcessing.Cm.Properties;

namespace ch.AlraBex.Lantaria.Server.PostProcessing.Cm
{
    internal static class CmServerPostProcessingInfo
    {
        public static readonly Lantaria.ComponentIdentifier ComponentId = new Lantaria.ComponentIdentifier(
            new Guid("{8C7D0E09-F520-4c81-86C8-307610B299F4}"),
            ComponentIdentifierProvider.PostProcessing,
            Properties.Resources.Component_Name,
            true);
    }
}
