namespace ch.AlraBex.Lantaria.ModbusServer.Core
{
    /********************************************************************************************************//**
    /// <summary>
    /// Class that contains information concerning the settings of the Modbus server service.
    /// </summary>
    ///********************************************************************************************************/ 
    public static class ModbusServerServiceSettings
    {

#region Methods

        /********************************************************************************************************//**
        /// <summary>
        /// Method that applies the Modbus server service settings.
        /// </summary>
        ///********************************************************************************************************/ 
        public static void ApplySettings()
        {
            // Apply the technical logging settings
            Configuration.Utils.Settings.LantariaTechnicalLogSettings.GetInstance().ApplySettings();
        } 

#endregion

    }
}
