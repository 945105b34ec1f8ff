namespace ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement
{
    /// <summary>
    /// Type of a control's binding.
    /// </summary>
    public enum BindingType
    {
        /// <summary>
        /// No binding. The control is only subject to access rights.
        /// </summary>
        None,

        ReadOnly,

        ReadWrite
    }
}
