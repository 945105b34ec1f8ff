/*
 * Exposes one static, read-only identifier for a post-processing component, built from a GUID
 * string held in the string table, the post-processing provider and a resource name.
 */
using System;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.PostProcessing.BasicMath.Properties;

namespace ch.AlraBex.Lantaria.Server.PostProcessing.BasicMath
{
  internal static class BasicMathComponent
  {
    /// <summary>
    /// The Guid constructor throws if the string-table entry is not valid GUID text.
    /// </summary>
    public static readonly ComponentIdentifier ComponentId = new ComponentIdentifier(new Guid(StringTable.Get(15643)), ComponentIdentifierProvider.PostProcessing, Properties.Resources.Component_Name, true);
  }
}
