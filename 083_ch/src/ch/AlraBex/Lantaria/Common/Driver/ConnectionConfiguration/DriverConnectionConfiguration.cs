namespace ch.AlraBex.Lantaria.Common.Driver.ConnectionConfiguration {
    /// <summary>
    /// Connection configuration for drivers.
    /// </summary>
    public abstract class DriverConnectionConfiguration : IDriverConnectionConfiguration {
    }
}
