/*
 * Holds one shared component identifier, built once during type initialization from a GUID parsed
 * from a string-table entry, the post-processing provider value, the localized resource name and
 * true.
 */
using System;

using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.PostProcessing.RollingElementBearing.Properties;

using ComponentIdentifier = ch.AlraBex.Lantaria.ComponentIdentifier;

internal static class PostProcessingComponent
{
   /// <summary>
   /// The component id
   /// </summary>
   public static readonly ComponentIdentifier ComponentId = new ComponentIdentifier(new Guid(StringTable.Get(37756)), ComponentIdentifierProvider.PostProcessing, Resources.Component_Name, true);
}
