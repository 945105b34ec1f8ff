namespace ch.AlraBex.Lantaria.Client.Plot
{
    public abstract partial class PlotLegendItem
    {
        public const string LEGENDITEMCOLUMNNAME_COLORRECT = StandardPlotLegendItemColumn.ColorRect;

        public const string LEGENDITEMCOLUMNNAME_MAINSEVERITYLEVEL = StandardPlotLegendItemColumn.MainSeverityLevel;

        public partial class ColumnInfo
        {
            public ColumnInfo(string caption, string name, DevExpress.Data.UnboundColumnType type, int? minWidth = null)
                : this(caption, name, type, true, minWidth)
            {
            }
        }
    }

    public static class StandardPlotLegendItemColumn
    {
        public const string Name = "Name";

        public const string ColorRect = "ColorRect";

        public const string MainSeverityLevel = "MainSeverityLevel";
    }
}
