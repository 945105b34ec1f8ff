/*
 * Defines the six ModbusServer configuration node types as shared static instances and, when the
 * class is first initialized, registers a resource manager built from this type.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.ModbusServer
{
    internal static class ConfigurationNodeTypeProvider
    {
        public static readonly ConfigurationNodeType Root = new ConfigurationNodeType("Root");
        public static readonly ConfigurationNodeType DataGroup = new ConfigurationNodeType("DataGroup");
        public static readonly ConfigurationNodeType SerialInterface = new ConfigurationNodeType("SerialInterface");
        public static readonly ConfigurationNodeType NetworkInterface = new ConfigurationNodeType("NetworkInterface");
        public static readonly ConfigurationNodeType DataMapping = new ConfigurationNodeType("DataMapping");
        public static readonly ConfigurationNodeType Unit = new ConfigurationNodeType("Unit");

        static ConfigurationNodeTypeProvider()
        {
            LantariaResourceHelper.RegisterResourceProvider("ch.AlraBex.Lantaria.ModbusServer.ConfigurationNodeType", new System.Resources.ResourceManager(typeof(ConfigurationNodeTypeProvider)));
        }

        /// <summary>
        /// Has no body; calling it only forces type initialization, so the static constructor's
        /// resource registration runs before the class is otherwise used.
        /// </summary>
        internal static void Register()
        { }
    }
}
