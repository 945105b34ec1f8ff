namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities
{
    /// <summary>
    /// Data entity whose full display range can be set by hand.
    /// </summary>
    public interface ICustomFullDisplayRangeDataEntity : IDataEntity
    {
        /// <summary>
        /// When true, the custom min and max values are meant to be used in place of the defaults.
        /// </summary>
        bool UseCustomFullDisplayValues { get; set; }
        /// <summary>
        /// Gets or sets the custom minimum display value.
        /// </summary>
        PhysicalValue CustomMinFullDisplayValue { get; set; }
        /// <summary>
        /// Gets or sets the custom maximum display value.
        /// </summary>
        PhysicalValue CustomMaxFullDisplayValue { get; set; }
        /// <summary>
        /// Gets the default minimum display value.
        /// </summary>
        /// <value>null if not supported by sw version or not applicable</value>
        PhysicalValue DefaultMinFullDisplayValue { get; }
        /// <summary>
        /// Gets the default maximum display value.
        /// </summary>
        /// <value>null if not supported by sw version or not applicable</value>
        PhysicalValue DefaultMaxFullDisplayValue { get; }
    }

}
