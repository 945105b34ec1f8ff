using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

namespace ch.AlraBex.Lantaria.Server.Common;

/// <summary>
/// Provides high-level methods to capture, process, persist, expose data and configuration.
/// It's the central data management interface in the LANTARIA server, capable of handling various data types.
/// <remarks>
/// Its main responsibilities include:
/// <list type="bullet">
/// <item>
/// Handling all LANTARIA data,
/// </item>
/// <item>
/// Interfacing directly with the measurement chains,
/// </item>
/// <item>
/// Indirectly interacting with the database,
/// </item>
/// <item>
/// Interacting exclusively with the <see cref="IConfigurationManager"/> to manage configurations.
/// </item>
/// </list>
/// </remarks>
/// </summary>
public interface IDataManager : IManager, IDataProvider, IDataHandler, IDataConsumer, IDataConsumerController
{
    #region Methods

    /// <summary>
    /// Requests logging for the specified data item.
    /// </summary>
    /// <param name="preLoggingInformation">The PreLoggingInformation object containing the data item and buffer Id.</param>
    void RequestLogging(PreLoggingInformation preLoggingInformation);

    #endregion
}
