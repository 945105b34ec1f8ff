namespace ch.AlraBex.Lantaria.Common.Configuration.Opc
{
    internal static class Constants
    {
        public const string CsvHeaderComment_Version = "Version";

        public const string CsvHeaderComment_Date = "Date";

        public const string CsvHeaderComment_Revision = "Revision";

        public const string CsvHeaderComment_Computer = "Computer";
    }
}
