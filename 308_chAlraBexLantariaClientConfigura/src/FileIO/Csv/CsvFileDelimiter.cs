namespace ch.AlraBex.Lantaria.Client.Configurator.Common.FileIO.Csv
{
	public enum CsvFileDelimiter
	{
		Comma,
		Semicolon,
		Tab,
		Other
	}
}
