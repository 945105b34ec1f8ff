namespace ch.AlraBex.Lantaria.Client.Configurator.Common
{
    /// <summary>
    /// Constants used for role based access.
    /// </summary>
    public static class RoleBasedConstants
    {
        /// <summary>
        /// Name of the context menu.
        /// </summary>
        public const string CONTEXT_MENU = "ContextMenu";
    }
}
