using System.Resources;

namespace Resources.Strings.GraphNodes.Custom
{
    internal static class LantariaGraphNodes_Modbus
    {
        public const string ModbusDeviceGraphNode_Strings_StatesGroupGraphNode = "ModbusDeviceGraphNode_Strings_StatesGroupGraphNode";

        public const string ModbusDeviceGraphNode_Strings_StatesGroupsGroupGraphNode = "ModbusDeviceGraphNode_Strings_StatesGroupsGroupGraphNode";

        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Resources.Strings.GraphNodes.Custom.LantariaGraphNodes_Modbus", typeof(LantariaGraphNodes_Modbus).Assembly);
                }
                return resourceMan;
            }
        }

        public static string Get(string name)
        {
            return ResourceManager.GetString(name);
        }
    }
}
