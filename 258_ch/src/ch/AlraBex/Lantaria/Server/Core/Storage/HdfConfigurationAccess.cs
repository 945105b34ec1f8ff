using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.Server.Common;
using IConfigurationAccess = ch.AlraBex.Lantaria.Server.Common.IConfigurationAccess;
using IConfigurationReader = ch.AlraBex.Lantaria.Server.Common.IConfigurationReader;
using IConfigurationWriter = ch.AlraBex.Lantaria.Server.Common.IConfigurationWriter;

namespace ch.AlraBex.Lantaria.Server.Core.Storage
{
    /// <summary>
    /// Implementation of the <see cref="IConfigurationAccess"/> interface for a HDF storage.
    /// </summary>
    public class ConfigurationAccess :
        IConfigurationAccess
    {
        private readonly HdfConfigurationReader _reader;
        private readonly HdfConfigurationWriter _writer;
        private readonly IDataRepository _dataRepository;


        /// <summary>
        /// Gets the configuration reader.
        /// </summary>
        /// <value>The configuration reader.</value>
        public IConfigurationReader Reader
        {
            get { return _reader; }
        }

        /// <summary>
        /// Gets the configuration writer.
        /// </summary>
        /// <value>The configuration writer.</value>
        public IConfigurationWriter Writer
        {
            get { return _writer; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationAccess"/> class.
        /// </summary>
        /// <param name="dataRepository">The data repository.</param>
        public ConfigurationAccess(IDataRepository dataRepository)
        {
            _dataRepository = dataRepository;

            // The reader and writer are both built on the same repository. Each one fetches its
            // own underlying accessor from that repository's ConfigurationAccess.
            _reader = new HdfConfigurationReader(dataRepository);
            _writer = new HdfConfigurationWriter(dataRepository);
        }

        /// <summary>
        /// Gets if the specified ids exists.
        /// </summary>
        /// <param name="ids">The ids.</param>
        /// <returns></returns>
        public bool[] ExistIds(Guid[] ids)
        {
            // The result always has the same length as ids, and every entry is false. An empty ids
            // array gives an empty result, and a null one makes Select throw
            // ArgumentNullException.
            return ids.Select(i => false).ToArray();
        }

        /// <summary>
        /// Releases all unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Disposing the reader and writer only clears their references. The repository itself
            // is left open.
            _reader.Dispose();
            _writer.Dispose();
        }
    }

    /// <summary>
    /// Implementation of a <see cref="IConfigurationReader"/> for a HDF storage.
    /// </summary>
    internal class HdfConfigurationReader :
        IConfigurationReader
    {
        private ch.AlraBex.Lantaria.DataRepository.IConfigurationReader _configurationReader;

        /// <summary>
        /// Initializes a new instance of the <see cref="HdfConfigurationReader"/> class.
        /// </summary>
        /// <param name="dataRepository">The data repository.</param>
        /// <exception cref="System.ArgumentNullException">dataRepository</exception>
        public HdfConfigurationReader(IDataRepository dataRepository)
        {
            // The null check happens before dataRepository is dereferenced, so the failure is an
            // ArgumentNullException and not a NullReferenceException.
            if (dataRepository == null)
            {
                throw new ArgumentNullException(nameof(dataRepository));
            }

            // The reader is taken once at construction and used for every later call.
            _configurationReader = dataRepository.ConfigurationAccess.GetReader();
        }

        /// <summary>
        /// Returns the current configuration of the LANTARIA system.
        /// </summary>
        /// <remarks>The writer is guaranteed to have written at least one configuration if this is called.</remarks>
        /// <returns></returns>
        public LantariaConfiguration GetCurrentConfiguration()
        {
            // Call this only after a configuration has been written, as the remarks require. This
            // layer adds no guard.
            return _configurationReader.GetCurrentConfiguration();
        }

        /// <summary>
        /// Get the configuration information of the current complete configuration.
        /// </summary>
        /// <param name="configurationInformation">Configuration information of the current complete configuration.</param>
        /// <returns>True if a current configuration exists, false otherwise.</returns>
        public bool TryGetCurrentConfigurationInformation(out ConfigurationInformation configurationInformation)
        {
            return _configurationReader.TryGetCurrentConfigurationInformation(out configurationInformation);
        }

        /// <summary>
        /// Returns the current active configuration of the LANTARIA system.
        /// </summary>
        /// <remarks>
        /// Since this method returned <c>true</c> in <see cref="IConfigurationReader.TryGetActiveConfigurationInformation"/>
        /// possible exceptions related to the revision are already handled.</remarks>
        /// <returns></returns>
        public LantariaConfiguration GetActiveConfiguration()
        {
            // Call this only after TryGetActiveConfigurationInformation has returned true.
            return _configurationReader.GetActiveConfiguration();
        }

        /// <summary>
        /// Returns the current active configuration information of the LANTARIA system if there is a current active configuration.
        /// </summary>
        /// <param name="configurationInformation">The configuration information of the full active configuration.</param>
        /// <returns>True if a current active configuration is available, false otherwise.</returns>
        public bool TryGetActiveConfigurationInformation(out ConfigurationInformation configurationInformation)
        {
            return _configurationReader.TryGetActiveConfigurationInformation(out configurationInformation);
        }

        /// <summary>
        /// Gets a configuration with the specified revision.
        /// </summary>
        /// <param name="revision">The configuration revision to retrieve.</param>
        /// <param name="configurationInformation">The <see cref="ConfigurationInformation" /> for the current complete configuration.</param>
        /// <returns><c>True</c> if the revision is available, <c>false</c> otherwise.</returns>
        /// <remarks>The writer is guaranteed to have written the revision previously (see <see cref="IConfigurationReader.GetRevisions"/>).</remarks>
        public bool TryGetConfigurationInformation(int revision, out ConfigurationInformation configurationInformation)
        {
            // This check is meant to come before GetConfiguration with the same revision.
            return _configurationReader.TryGetConfigurationInformation(revision, out configurationInformation);
        }

        /// <summary>
        /// Gets a configuration with the specified revision.
        /// </summary>
        /// <param name="revision">The configuration revision to retrieve.</param>
        /// <returns>The requested configurations.</returns>
        /// <remarks>
        /// Since this method returned <c>true</c> on a preceding call to <see cref="IConfigurationReader.TryGetConfigurationInformation"/>
        /// possible exceptions related to the revision are already handled.
        /// </remarks>
        public LantariaConfiguration GetConfiguration(int revision)
        {
            // Call this only after TryGetConfigurationInformation has returned true for the same
            // revision.
            return _configurationReader.GetConfiguration(revision);
        }

        /// <summary>
        /// Gets the revisions available in the repository.
        /// </summary>
        /// <returns>The revisions available in the repository.</returns>
        public IEnumerable<int> GetRevisions()
        {
            return _configurationReader.GetRevisions();
        }

        /// <summary>
        /// Gets the connected gateways which sent a configuration.
        /// </summary>
        public IEnumerable<LantariaConfigurationIdentifier> GetGateways()
        {
            return _configurationReader.GetGateways();
        }

        /// <summary>
        /// Gets the known gateway revisions.
        /// </summary>
        /// <param name="configurationIdentifier">Identifier of the active configuration.</param>
        public IEnumerable<int> GetGatewayConfigurationRevisions(LantariaConfigurationIdentifier configurationIdentifier)
        {
            return _configurationReader.GetGatewayConfigurationRevisions(configurationIdentifier);
        }

        /// <summary>
        /// Gets the active configuration of the specified gateway.
        /// </summary>
        /// <param name="configurationIdentifier">Identifier of the active configuration.</param>
        /// <param name="configuration">The active configuration.</param>
        /// <returns>True if an active configuration exists for the specified gateway, false otherwise.</returns>
        public bool TryGetLastGatewayConfiguration(LantariaConfigurationIdentifier configurationIdentifier, out LantariaConfiguration configuration)
        {
            // The repository method used here is TryGetActiveGatewayConfiguration. So "last" in
            // this name means the gateway's active configuration.
            return _configurationReader.TryGetActiveGatewayConfiguration(configurationIdentifier, out configuration);
        }

        /// <summary>
        /// Gets the last active configurations of all connected gateways.
        /// </summary>
        public IEnumerable<LantariaConfigurationContainer> GetGatewayActiveConfigurations(IEnumerable<LantariaConfigurationIdentifier> configurationIdentifiers)
        {
            // This overload covers only the given identifiers. The parameterless overload below
            // covers every gateway.
            return _configurationReader.GetGatewayActiveConfigurations(configurationIdentifiers);
        }

        /// <summary>
        /// Gets the specified gateway configuration.
        /// </summary>
        /// <param name="configurationIdentifier">Identifier of the active configuration.</param>
        /// <param name="configuration">The configuration.</param>
        /// <param name="revision">The revision.</param>
        public bool TryGetGatewayConfiguration(LantariaConfigurationIdentifier configurationIdentifier, int revision, out LantariaConfiguration configuration)
        {
            return _configurationReader.TryGetGatewayConfiguration(configurationIdentifier, revision, out configuration);
        }

        /// <summary>
        /// Gets all their configuration xml.
        /// </summary>
        public IEnumerable<LantariaConfigurationContainer> GetGatewayActiveConfigurations()
        {
            return _configurationReader.GetGatewayActiveConfigurations();
        }

        /// <summary>
        /// Releases all unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Only the reference is dropped. Any call after Dispose throws NullReferenceException.
            _configurationReader = null;
        }
    }

    /// <summary>
    /// Implementation of a <see cref="IConfigurationWriter"/> for a HDF storage.
    /// </summary>
    internal class HdfConfigurationWriter :
        IConfigurationWriter
    {
        private ch.AlraBex.Lantaria.DataRepository.IConfigurationWriter _configurationWriter;

        /// <summary>
        /// Initializes a new instance of the <see cref="HdfConfigurationWriter"/> class.
        /// </summary>
        /// <param name="dataRepository">The data repository.</param>
        public HdfConfigurationWriter(IDataRepository dataRepository)
        {
            // The writer is taken once at construction and used for every later call.
            _configurationWriter = dataRepository.ConfigurationAccess.GetWriter();
        }

        /// <summary>
        /// Alters the configuration.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        public void WriteConfiguration(LantariaConfiguration configuration)
        {
            _configurationWriter.WriteConfiguration(configuration);
        }

        /// <summary>
        /// Deletes the configuration.
        /// </summary>
        /// <param name="revision">The revision.</param>
        public void DeleteConfiguration(int revision)
        {
            _configurationWriter.DeleteConfiguration(revision);
        }

        /// <summary>
        /// Writes the gateway configuration.
        /// </summary>
        /// <param name="configurationIdentifier">The configuration identifier.</param>
        /// <param name="configuration">The configuration.</param>
        public void WriteGatewayConfiguration(LantariaConfigurationIdentifier configurationIdentifier, LantariaConfiguration configuration)
        {
            _configurationWriter.WriteGatewayConfiguration(configurationIdentifier, configuration);
        }

        /// <summary>
        /// Tryies to remove gateway configuration.
        /// </summary>
        /// <param name="configurationIdentifier">The configuration identifier.</param>
        /// <param name="revision">The revision.</param>
        public bool TryRemoveGatewayConfiguration(LantariaConfigurationIdentifier configurationIdentifier, int revision)
        {
            // The result is the repository writer's answer on whether that gateway revision was
            // removed.
            return _configurationWriter.TryRemoveGatewayConfiguration(configurationIdentifier, revision);
        }

        /// <summary>
        /// Releases all unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Only the reference is dropped. Any write after Dispose throws
            // NullReferenceException.
            _configurationWriter = null;
        }
    }
}
