using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using I_HDAPluginDBA;

namespace ch.AlraBex.Lantaria.OpcServer.Utils
{
    /// <summary>
    /// Contains extension methods for LantariaQuality.
    /// </summary>
    public static class LantariaQualityExtensions
    {
        /// <summary>
        /// Converts a LantariaQuality value to an item value that is compatible with OPC HDA.
        /// </summary>
        public static OPCHDAQuality ToOpcHdaQuality(this LantariaQuality lantariaQuality)
        {
            // Only the three qualities below map to an OPC HDA quality; any other value throws
            // instead of defaulting, so a new quality must get its own case here.
            switch (lantariaQuality)
            {                
                case LantariaQuality.Good:
                    return OPCHDAQuality.OPCHDA_GOOD;
                case LantariaQuality.Bad:
                    return OPCHDAQuality.OPCHDA_BAD;
                case LantariaQuality.Uncertain:
                    return OPCHDAQuality.OPCHDA_UNCERTAIN;
                default:
                    // The message names the parameter, so callers see which argument was out of
                    // range.
                    throw new ArgumentOutOfRangeException("lantariaQuality");
            }
        }                  
    }
}
