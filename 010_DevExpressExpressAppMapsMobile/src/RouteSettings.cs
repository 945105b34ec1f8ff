/*
 * Route drawing options; MapSettings.IsRouteEnabled reports routes as on only when Enabled is
 * true.
 */
using System.Drawing;

namespace DevExpress.ExpressApp.Maps.Mobile
{
    public class RouteSettings
    { 
        public bool Enabled { get; set; }

        public Color Color { get; set; }

        public int Weight { get; set; }

        public RouteMode Mode { get; set; }

        public double Opacity { get; set; }
    }
}
