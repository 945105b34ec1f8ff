namespace ch.AlraBex.Lantaria.Client.Plot.CursorView
{
    internal static class Utility
    {
        public static string GetInternationalizedString_Common_Error_CastOperation()
        {
            return global::ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties.Resources.Common_Error_CastOperation;
        }
    }
}
