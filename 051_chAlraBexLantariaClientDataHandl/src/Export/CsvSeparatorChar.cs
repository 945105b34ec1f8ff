namespace ch.AlraBex.Lantaria.Client.DataHandling.Export
{
    /// <summary>Definitions of predefined CSV file separator chars.</summary>
    public enum CsvSeparatorChar
    {
        /// <summary>Separator char in semicolon format.</summary>
        Semicolon,

        /// <summary>Separator char in tab format.</summary>
        Tab,

        /// <summary>Separator char in comma format.</summary>
        Comma,

        /// <summary>Separator char in point format.</summary>
        Point,

        /// <summary>Custom separator char (must be handled seperately).</summary>
        Custom
    }
}
