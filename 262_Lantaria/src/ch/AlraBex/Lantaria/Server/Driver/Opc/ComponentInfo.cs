using ch.AlraBex.Lantaria.Server.Common;

namespace ch.AlraBex.Lantaria.Server.Driver.Opc
{
    /// <summary>
    /// Идентификатор компонента драйвера OPC
    /// </summary>
    internal static class ComponentInfo
    {
        /// <summary>
        /// ID драйвера
        /// </summary>
        public static readonly ComponentIdentifier ComponentId =
            new ComponentIdentifier(new System.Guid("a6a58bc3-c8d6-41f2-aeb6-2e12a8a04c31"),
                ComponentIdentifierProvider.Driver, Properties.Resources.Component_Name, true);
    }
}
