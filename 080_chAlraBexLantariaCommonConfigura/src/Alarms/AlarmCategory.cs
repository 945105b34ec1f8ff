namespace ch.AlraBex.Lantaria.Common.Configuration.Alarms
{
    /// <summary>
    /// The alarm category is an information classifying the node as such (see <see cref="IAlarm.Category"/>).
    /// </summary>
    /// <remarks>This information is primarily used for the 'Processing Unit Server'.</remarks>
    public enum AlarmCategory
    {
        /// <summary>
        /// Classifies  the alarm as 'device'  that means is belonging to a device
        /// </summary>
        Device,

        /// <summary>
        /// Classifies  the alarm as 'server' that means is not belonging to a device
        /// </summary>
        Server
    }
}
