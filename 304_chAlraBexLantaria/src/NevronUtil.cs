/*
 * Holds the licence key constants for the UI and chart component libraries.
 */
namespace ch.AlraBex.Lantaria
{
    public static class NevronUtil
    {
        public const string NEVRON_UI_LICENSE_KEY = @"NEVRON_UI_LICENSE_KEY_PLACEHOLDER";
        public const string NEVRON_CHART_LICENSE_KEY = @"NEVRON_CHART_LICENSE_KEY_PLACEHOLDER";
    }
}
