/// <summary>
/// Exposes a single read-only component identifier, built once from a looked-up GUID, the driver
/// provider and a resource name.
/// </summary>
internal static class DriverComponent
{
    /// <summary>
    /// The GUID text comes from StringTable by index, so a malformed entry makes the Guid
    /// constructor throw.
    /// </summary>
    public static readonly ch.AlraBex.Lantaria.ComponentIdentifier ComponentId = new ch.AlraBex.Lantaria.ComponentIdentifier(new System.Guid(StringTable.Get(23255)), ch.AlraBex.Lantaria.Server.Common.ComponentIdentifierProvider.Driver, ch.AlraBex.Lantaria.Server.Driver.Modbus.Properties.Resources.Component_Name, true);
}
