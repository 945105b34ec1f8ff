/// <summary>
/// Supplies one shared component identifier, created once from a looked-up GUID string, the
/// post-processing category and a resource display name.
/// </summary>
internal static class ComponentInfo
{
	/// <summary>
	/// A malformed GUID string fails type initialization, so every access to ComponentId then
	/// throws TypeInitializationException.
	/// </summary>
	public static readonly ch.AlraBex.Lantaria.ComponentIdentifier ComponentId = new ch.AlraBex.Lantaria.ComponentIdentifier(new System.Guid(StringTable.Get(28879)), ch.AlraBex.Lantaria.Server.Common.ComponentIdentifierProvider.PostProcessing, ch.AlraBex.Lantaria.Server.PostProcessing.DurationCounters.Properties.Resources.Component_Name, true);
}
