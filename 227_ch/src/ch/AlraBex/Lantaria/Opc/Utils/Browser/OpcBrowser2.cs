/*
 * Browses OPC DA servers on one machine. It lists the server names, checks whether the machine or
 * a named server can be reached, and builds and caches a server's branch tree. The credentials
 * class holds either a security-disabled setting or a user name, password and domain. Each method
 * turns these into a Host for MachineToBrowse. The access check and the tree build both lock the
 * one shared connection object, connect, do their work and disconnect in a finally block, so they
 * never run at the same time. GetOpcServers hands out OpcServer wrappers that call back into this
 * browser.
 */
using System;
using System.Collections.Generic;
using OPCDA.NET;
using OPC;
using OPC.Common;

namespace ch.AlraBex.Lantaria.Opc.Utils.Browser
{
    /// <summary>
    /// Credentials for the host or for a server. The parameterless constructor disables security
    /// and leaves all three user fields null. The three-argument constructor enables security and
    /// stores the values as given.
    /// </summary>
    public class OpcBrowserSecurityInformationConfiguration
    {
        public bool SecurityDisabled { get; }
        public string UserName { get; }
        public string UserPassword { get; }
        public string UserDomain { get; }

        public OpcBrowserSecurityInformationConfiguration()
        {
            SecurityDisabled = true;
        }

        public OpcBrowserSecurityInformationConfiguration(string userName, string userPassword, string userDomain)
        {
            SecurityDisabled = false;
            UserName = userName;
            UserPassword = userPassword;
            UserDomain = userDomain;
        }
    }

    public class OpcBrowser
    {
        /// <summary>
        /// Built once from hostRights and used only for listing servers. Server connections build
        /// their own Host from per-server rights.
        /// </summary>
        readonly Host _computerSecurityInformation;
        /// <summary>
        /// The single connection object shared by the access check and the tree build. It is also
        /// their lock object, so only one of them can connect or disconnect at a time.
        /// </summary>
        readonly OPCDA.NET.OpcServer _server = new();

        public OpcBrowser(string machineToBrowse, OpcBrowserSecurityInformationConfiguration hostRights,
            OpcBrowserSecurityInformationConfiguration defaultOpcServerRights)
        {
            DefaultOpcServerRights = defaultOpcServerRights;
            HostRights = hostRights;
            MachineToBrowse = machineToBrowse;
            // With security disabled, the Host carries only the machine name and no user, password
            // or domain.
            if (hostRights.SecurityDisabled)
            {
                _computerSecurityInformation = new Host(MachineToBrowse);
            }
            else
            {
                _computerSecurityInformation =
                    new Host(MachineToBrowse)
                    {
                        UserName = hostRights.UserName,
                        Password = hostRights.UserPassword,
                        Domain = hostRights.UserDomain
                    };
            }

            DefaultOpcServerRights = defaultOpcServerRights;
            HostRights = hostRights;
        }

        /// <summary>
        /// Reachability is tested by requesting the server list and discarding it. Any exception is
        /// logged and returned as false.
        /// </summary>
        public bool IsMachineToBrowseAccessible()
        {
            try
            {
                new OpcServerBrowser(_computerSecurityInformation).GetServerList(out _);
                return true;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Unable to read the machine to browser;");
                return false;
            }
        }

        public string MachineToBrowse { get; }

        public OpcBrowserSecurityInformationConfiguration DefaultOpcServerRights { get; }

        public OpcBrowserSecurityInformationConfiguration HostRights { get; }

        /// <summary>
        /// Credentials come from securityInformation, not HostRights. Connect success returns true,
        /// and any exception is logged and returns false. In both cases the finally block runs
        /// under the same lock as GetRootBranch, so this check cannot disconnect a tree build in
        /// progress.
        /// </summary>
        public bool IsOpcServerAccessible(string serverName, OpcBrowserSecurityInformationConfiguration securityInformation)
        {
            lock (_server)
            try
            {
                Host serverHost;
                if (securityInformation.SecurityDisabled)
                {
                    serverHost = new Host(MachineToBrowse);
                }
                else
                {
                    serverHost =
                        new Host(MachineToBrowse)
                        {
                            UserName = securityInformation.UserName,
                            Password = securityInformation.UserPassword,
                            Domain = securityInformation.UserDomain
                        };
                }

                _server.Connect(serverHost, serverName);
                return true;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "The server is not accessible;");
                return false;
            }
            finally
            {
                // Disconnect runs only if Connect actually left the server connected.
                if (_server.isConnectedDA)
                {
                    _server.Disconnect();
                }
            }
        }

        /// <summary>
        /// Returns an empty list both when the server reports no names and when listing throws; the
        /// log is the only difference.
        /// </summary>
        public List<OpcServer> GetOpcServers()
        {
            List<OpcServer> serverNames = new();
            try
            {
                new OpcServerBrowser(_computerSecurityInformation).GetServerList(out var names);
                if (names == null)
                {
                    _logger.Warning("The server name is NULL at return of the GetServerList call;");
                    return serverNames;
                }

                for (int i = 0; i < names.Length; i++)
                {
                    // Each wrapper starts with DefaultOpcServerRights and shares this browser. For
                    // example, names {"A","B"} give two OpcServer objects, and both route
                    // IsAccessible and Branch back here.
                    OpcServer opcServer = new(names[i], this, DefaultOpcServerRights)
                    {
                        Browser = this
                    };
                    serverNames.Add(opcServer);
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error GetServerList;");
            }
            return serverNames;
        }

        /// <summary>
        /// volatile so the unlocked null check sees a root published by another thread under the
        /// lock.
        /// </summary>
        volatile OpcBranch _rootBranch;
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(OpcBrowser));

        /// <summary>
        /// Double-checked locking builds the tree at most once. After _rootBranch is set, every
        /// later call returns it without connecting. An OPCException leaves it null. Any other
        /// exception is logged and rethrown once the finally block has disconnected.
        /// </summary>
        internal OpcBranch GetRootBranch(string serverName, OpcBrowserSecurityInformationConfiguration opcServerRights, OpcServer server)
        {
            // Checked outside the lock, so two threads can both see null. The second then waits
            // for the lock and returns the tree built by the first.
            if (_rootBranch == null)
            {
                lock (_server)
                {
                    if (_rootBranch != null)
                    {
                        return _rootBranch;
                    }

                    Host serverHost;
                    if (opcServerRights.SecurityDisabled)
                    {
                        serverHost = new(MachineToBrowse);
                    }
                    else
                    {
                        serverHost =
                            new(MachineToBrowse)
                            {
                                UserName = opcServerRights.UserName,
                                Password =
                                    opcServerRights.UserPassword,
                                Domain = opcServerRights.UserDomain
                            };
                    }

                    try
                    {
                        // GetChildren is given the connected _server, so the connection must stay
                        // open until the whole tree has been read.
                        _server.Connect(serverHost, serverName);
                        OpcBranch rootBranch = new OpcBranch(null, "Defintion Root");
                        // The root is assigned only after its children are read. An OPCException
                        // here is only logged and nothing is cached, so the next call tries again.
                        rootBranch.GetChildren(_server);
                        _rootBranch = rootBranch;
                    }
                    catch (OPCException ex)
                    {
                        _logger.Error(ex, "OPCException At CreateDefinition, Browser.GetRootBranch");
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex, "Unexpected Exception At CreateDefinition, Browser.GetRootBranch");
                        // The rethrow leaves _rootBranch null, so a later call starts the build
                        // again.
                        throw;
                    }
                    finally
                    {
                        if (_server.isConnectedDA)
                        {
                            _server.Disconnect();
                        }
                    }
                }
            }

            // Null here means the build failed with an OPCException.
            return _rootBranch;
        }
    }
}
