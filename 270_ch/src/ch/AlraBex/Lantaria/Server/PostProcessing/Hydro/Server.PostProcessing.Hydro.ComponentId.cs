using System;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.PostProcessing.Hydro.Properties;

namespace ch.AlraBex.Lantaria.Server.PostProcessing.Hydro
{
    /// <summary>
    /// Contains some constants for the <see cref="HydroServerPostProcessing"/> component.
    /// </summary>
    internal static class HydroServerPostProcessingConstants
    {
        /// <summary>
        /// The component id for the <see cref="HydroServerPostProcessing"/> component.
        /// </summary>
        public static readonly ComponentIdentifier ComponentId = new ComponentIdentifier(new Guid(@"E3123F50-5250-4B7D-B395-1039B4BFCD69"), ComponentIdentifierProvider.PostProcessing, Properties.Resources.Component_Name, true);
    }
}
