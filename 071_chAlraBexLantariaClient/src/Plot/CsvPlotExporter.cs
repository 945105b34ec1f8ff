namespace ch.AlraBex.Lantaria.Client.Plot
{
    public static class CsvPlotExporter
    {
        public const string CSV_SEPARATOR = ";";
    }
}
