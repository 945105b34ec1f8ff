using ch.AlraBex.Lantaria.Common.Configuration;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.DataHandling
{
    /// <summary>
    /// Provides access to the active configuration.
    /// </summary>
    public interface IDataHandlingConfigurationProvider
    {
        /// <summary>
        /// Gets an enumerable collection of all operations which are internally called, when <c>GetActiveConfiguration</c> is called.
        /// If the returned enumerable object is not empty it is probably necessary to run an operation progress indicator or wizard for the user experience.
        /// </summary>
        IEnumerable<IOperationInfo> GettingConfigurationOperations { get; }

        /// <summary>
        /// Gets the active configuration .
        /// </summary>
        /// <param name="results">Operation results.</param>
        /// <returns>Active configuration instance, if any. Otherwise <c>null</c>.</returns>
        LantariaConfiguration GetActiveConfiguration(out IEnumerable<ResultInfo> results);
    }
}
