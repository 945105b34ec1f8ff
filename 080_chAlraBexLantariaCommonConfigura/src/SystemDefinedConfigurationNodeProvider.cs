/*
 * Exposes fixed GUIDs for system-defined configuration nodes, each parsed from a string resource,
 * plus a TYPE constant, and registers one resource provider when the class is initialized. Static
 * readonly fields are set before the static constructor body runs, so every GUID is parsed before
 * registration; a resource string that is not a valid GUID makes initialization fail. Reading any
 * GUID field or calling Register triggers that initialization. Reading TYPE does not, because a
 * const is copied into the calling code.
 */
using System.Resources;
using System.Runtime.InteropServices;
using ch.AlraBex.Lantaria.Utilities;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.Common.Configuration
{
    public static class SystemDefinedConfigurationNodeProvider
    {
        public const string TYPE = "syscfgnode";

        public static readonly Guid LantariaServer = new Guid(StringResources.ch_AlraBex_Lantaria_Common_Configuration_LantariaServer_System_Configuration_Node_Guid);

        public static readonly Guid MachineStatesGroup = new Guid(StringResources.ch_AlraBex_Lantaria_Common_Configuration_MachineStatesGroup_System_Configuration_Node_Guid);

        public static readonly Guid MachineStatesContainer = new Guid(StringResources.ch_AlraBex_Lantaria_Common_Configuration_MachineStatesContainer_System_Configuration_Node_Guid);

        public static readonly Guid DataLogging = new Guid(StringResources.ch_AlraBex_Lantaria_Common_Configuration_DataLogging_System_Configuration_Node_Guid);

        public static readonly Guid DataManagement = new Guid(StringResources.ch_AlraBex_Lantaria_Common_Configuration_DataManagement_Guid);

        public static readonly Guid DataDiagnostic = new Guid(StringResources.ch_AlraBex_Lantaria_Common_Configuration_DataDiagnostic_System_Configuration_Node_Guid);

        public static readonly Guid GatewayGroup = new Guid(StringResources.ch_AlraBex_Lantaria_Common_Configuration_GatewayGroup_System_Configuration_Node_Guid);

        static SystemDefinedConfigurationNodeProvider()
        {
            LantariaResourceHelper.RegisterResourceProvider("ChAlraBexLantariaCommonConfigurationItems", new ResourceManager(typeof(SystemDefinedConfigurationNodeProvider)));
        }

        public static void Register()
        {
            //Empty by design to trigger the static constructor 
        }
    }
}
