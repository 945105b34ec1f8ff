namespace ch.AlraBex.Lantaria.Configuration
{
    public static class LantariaGuiControlConfiguration
    {
        public const string ColumnIndex = "ID";

        public const string ParentColumnIndex = "ParentID";

        public const string GridColumnName = "Name";

        public const string GridColumnPane = "Pane";
    }
}
