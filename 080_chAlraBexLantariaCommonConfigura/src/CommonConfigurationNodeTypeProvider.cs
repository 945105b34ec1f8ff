/*
 * On first use of the class, registers one resource manager, built from the resources named after
 * this class, under three node type identifiers. Register has an empty body, so calling it only
 * makes the static constructor run.
 */
using System.Resources;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.Common.Configuration
{
    public static class CommonConfigurationNodeTypeProvider
    {
        static CommonConfigurationNodeTypeProvider()
        {
            var resourceProvider = new ResourceManager(typeof(CommonConfigurationNodeTypeProvider));
            LantariaResourceHelper.RegisterResourceProvider(LantariaConfigurationNodeTypeIdentifiers.AssemblyCalibrationCurve, resourceProvider);
            LantariaResourceHelper.RegisterResourceProvider(LantariaConfigurationNodeTypeIdentifiers.AssemblyAnalogOutput, resourceProvider);
            LantariaResourceHelper.RegisterResourceProvider(LantariaConfigurationNodeTypeIdentifiers.ProximityTransducerSystem, resourceProvider);
        }

        internal static void Register()
        {
        }
    }

}
