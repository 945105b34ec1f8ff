using ch.AlraBex.Lantaria.DataManagement.Properties;
using ch.AlraBex.Lantaria.TimeDisplay;

namespace ch.AlraBex.Lantaria.DataManagement.Summary
{
    /// <summary>
    /// Class containing the statistic of a configuration. 
    /// </summary>
    public class JsonConfigurationStatisticObject : JsonStatisticObjectBase
    {
        /// <summary>
        /// Set once in the constructor. It drives both the placeholder text in LastEntry and the
        /// active marker appended to Name.
        /// </summary>
        public bool IsConfigurationActive { get; }


        /// <summary>
        /// Gets or sets the name of the object.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; set; }



        /// <summary>
        /// Initializes a new instance of the <see cref="JsonConfigurationStatisticObject"/> class.
        /// </summary>
        /// <param name="configuration">The statistic of a configuration.</param>
        public JsonConfigurationStatisticObject(ConfigurationStatistic configuration) : base(true)
        {
            // Configuration statistics always pass true to the base, so TotalCount is always
            // written for configurations, unlike sections, which can omit it.
            TotalCount = configuration.TotalCount;
            CurrentCount = configuration.CurrentCount;

            FirstEntry = configuration.Configuration.ActivationDate.GetDateTimeText(TimestampTimeZone.UtcTime);
            // An active configuration has no deactivation date yet, so the not-applicable text is
            // written instead of a timestamp.
            LastEntry = configuration.IsActiveConfiguration
                ? Properties.Resources.NotApplicable
                : configuration.Configuration.DeactivationDate.GetDateTimeText(TimestampTimeZone.UtcTime);
            IsConfigurationActive = configuration.IsActiveConfiguration;
            // For example, a configuration "Main" at revision 3 gives "Main - Rev 3", followed by
            // the active word when it is the active one.
            Name = $@"{configuration.ConfigurationName} - Rev {configuration.Configuration.Revision}";
            if (IsConfigurationActive)
            {
                Name += $@" {Properties.Resources.Word_Active}";
            }
        }
    }
}
