/*
 * Loads an OPC server configuration through the management provider of a host node. The caller
 * sets OpcServerDescription and ConfigurationFileName and then calls Execute. Execute makes sure
 * the folder of the server database file exists, then passes both values to the provider.
 * IsConfigurationFileValid can check a file before that, and ExistingOpcServerDescriptions lists
 * the servers the provider already reports. The provider is read once from the node and kept for
 * every member that talks to the host.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;

using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Nodes;
using ch.AlraBex.Lantaria.HostService.Client.Core.OpcServerManagement;
using ch.AlraBex.Lantaria.HostService.Services.OpcServerManagement;

using JetBrains.Annotations;

namespace GenericPlugin.Opc.Server
{
    internal class CreateOpcServerOperation
    {
        public string ConfigurationFileName { get; set; }

        public OpcServerDescription OpcServerDescription { get; set; }

        public IEnumerable<OpcServerDescription> ExistingOpcServerDescriptions
        {
            // With no provider this yields an empty sequence instead of failing.
            get { return m_serverManagementProvider == null ? Enumerable.Empty<OpcServerDescription>() : m_serverManagementProvider.GetServersDescriptions(); }
        }

        private readonly IOpcServerManagementProvider m_serverManagementProvider;

        public CreateOpcServerOperation([NotNull] HostNode node)
        {
            m_serverManagementProvider = node.HostServiceClient.OpcServerManagementProvider;
        }

        public void Execute()
        {
            if (OpcServerDescription != null)
            {
                try
                {
                    // Only the folder part is used. For a database path such as a folder "db"
                    // holding "server.db", the folder "db" is created if it is absent, along with
                    // any missing parent folders, before the configuration is loaded.
                    var serverDatabaseFileDirectory = Path.GetDirectoryName(OpcServerDescription.ServerDatabaseFileName);
                    if (!Directory.Exists(serverDatabaseFileDirectory))
                    {
                        Directory.CreateDirectory(serverDatabaseFileDirectory);
                    }

                    m_serverManagementProvider.LoadConfiguration(OpcServerDescription, ConfigurationFileName);
                }
                catch (NullReferenceException)
                {
                    throw;
                }
                catch (IOException ioException)
                {
                    m_serverManagementProvider.DeleteServer(OpcServerDescription.LiveDataAccessApplicationId, OpcServerDescription.HistoricalDataAccessApplicationId);
                    throw new ApplicationException(ioException.Message, ioException);
                }
                catch (SecurityException securityException)
                {
                    m_serverManagementProvider.DeleteServer(OpcServerDescription.LiveDataAccessApplicationId, OpcServerDescription.HistoricalDataAccessApplicationId);
                    throw new ApplicationException(securityException.Message, securityException);
                }
                catch (UnauthorizedAccessException unauthorizedAccessException)
                {
                    m_serverManagementProvider.DeleteServer(OpcServerDescription.LiveDataAccessApplicationId, OpcServerDescription.HistoricalDataAccessApplicationId);
                    throw new ApplicationException(unauthorizedAccessException.Message, unauthorizedAccessException);
                }
                catch (Exception)
                {
                    m_serverManagementProvider.DeleteServer(OpcServerDescription.LiveDataAccessApplicationId, OpcServerDescription.HistoricalDataAccessApplicationId);
                    throw;
                }
            }
            else
            {
                // Execute refuses to run until OpcServerDescription has been set.
                throw new InvalidOperationException(Strings.CreateOpcServerOperation_NoInnerVariable_ErrorMessage);
            }
        }

        public bool IsConfigurationFileValid(string fileName, out string localizedInvalidityMessage)
        {
            // A null provider gives an InvalidOperationException with no message. The provider's
            // answer and its localized message are returned as they are.
            if (m_serverManagementProvider == null)
                throw new InvalidOperationException();

            return m_serverManagementProvider.IsValidConfiguration(fileName, out localizedInvalidityMessage);
        }
    }
}
