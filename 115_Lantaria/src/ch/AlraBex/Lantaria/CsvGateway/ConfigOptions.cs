using System.Globalization;

namespace ch.AlraBex.Lantaria.CsvGateway
{
    public static class ConfigOptions
    {
        public static string ListSeparator => CultureInfo.CurrentCulture.TextInfo.ListSeparator;

        public static string ListSeparator2 => ListSeparator == ";" ? "," : ";";
    }
}
