using System;

using ch.AlraBex.Lantaria.Server.Common;


namespace ch.AlraBex.Lantaria.Server.Driver.Dms {
  /// <summary>
  /// Defines the component id used in this server. This is required for usage in services and required to
  /// call the server and get the instance.
  /// </summary>
  internal static class ComponentIdentification
  {
    /// <summary>
    /// Built once at type initialization, so every service locating this driver sees the same
    /// identifier, category and localized name.
    /// </summary>
    public static readonly ComponentIdentifier ComponentId = new ComponentIdentifier (
    new Guid(StringTable.Get(0x3E7A)),
      ComponentIdentifierProvider.Driver, Properties.Resources.Component_Name, true);
  }
}
