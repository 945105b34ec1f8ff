namespace ch.AlraBex.Lantaria.Client.DataHandling.Export
{
    /// <summary>
    /// Define the type of exportation.
    /// </summary>
    public enum ExportType
    {
        /// <summary>Csv export.</summary>
        Csv,
        /// <summary>Excel export.</summary>
        Excel,
        /// <summary>Image export.</summary>
        Image,
        /// <summary>Wave data export.</summary>
        Wave,
        /// <summary>Unknown export type. Check HasErrors first or use LastError.</summary>
        Unknown
    }

    /// <summary>
    /// Define the type for view based export.
    /// </summary>
    public enum ViewExportType
    {
        /// <summary>
        /// Unknown export type. Check HasErrors first or use LastError.
        /// </summary>
        Unknown,
        /// <summary>
        /// Export as an image.
        /// </summary>
        Image,
        /// <summary>
        /// Export as raw data.
        /// </summary>
        Data,
        /// <summary>
        /// Export as both data and image.
        /// </summary>
        ImageAndData
    }
}
