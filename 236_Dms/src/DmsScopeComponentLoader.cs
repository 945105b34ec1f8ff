/// <summary>
/// Implements the scope core component loader so that Initialize registers a configuration view
/// builder for DmsMeasurementBlock configurations.
/// </summary>
internal class DmsScopeComponentLoader : ch.AlraBex.Lantaria.Client.Scope.IScopeCoreComponentLoader
{
	public void Initialize() {
		 // Each call creates a new DmsConfigurationViewBuilder and registers it for the
		 // DmsMeasurementBlock type.
		 ch.AlraBex.Lantaria.Client.Scope.ConfigurationViewProvider.Register<ch.AlraBex.Lantaria.Configuration.Dms.DmsMeasurementBlock>((ch.AlraBex.Lantaria.Client.Scope.IConfigurationViewBuilder)new ch.AlraBex.Lantaria.Client.Scope.Dms.DmsConfigurationViewBuilder()); 
	}
}
