/*
 * Holds the names of three map properties as string constants.
 */
namespace DevExpress.XtraMap.Design {
    public sealed class MapPropertyNames {
        public const string EnableZooming = "EnableZooming";
        public const string EnableScrolling = "EnableScrolling";
        public const string ShowToolTips = "ShowToolTips";
    }
}
