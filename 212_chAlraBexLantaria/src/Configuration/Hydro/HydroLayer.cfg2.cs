using System;
using System.Linq;

namespace ch.AlraBex.Lantaria.Configuration.Hydro
{
    public partial class HydroLayer
    {
        public int GetProbeNumber(HydroProbe probe)
        {
            return Array.IndexOf(this.GetProbesSortedBySensorLocation().ToArray(), probe);
        }
    }
}
