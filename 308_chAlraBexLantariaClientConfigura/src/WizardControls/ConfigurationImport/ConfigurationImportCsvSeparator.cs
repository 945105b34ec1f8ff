namespace ch.AlraBex.Lantaria.Client.Configurator.Common.WizardControls.ConfigurationImport
{
	public enum ConfigurationImportCsvSeparator
	{
		Comma,
		Semicolon,
		Tab,
		Other
	}
}
