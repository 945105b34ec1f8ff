namespace ch.AlraBex.Lantaria.Wpf.Helper.GridCustomColumns
{
    /// <summary>
    /// A column a view model adds to a grid at run time: its field name, the category of cells it
    /// shows, its header and an optional second header line (such as a device type).
    /// </summary>
    public class CustomColumn
    {
        public CustomColumn(string fieldName, string category, string header, string subHeader = null)
        {
            FieldName = fieldName;
            Category = category;
            Header = header;
            SubHeader = subHeader;
        }

        public string FieldName { get; }

        public string Category { get; }

        public string Header { get; }

        public string SubHeader { get; }
    }
}
