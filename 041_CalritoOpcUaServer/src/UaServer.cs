using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

using Opc.Ua;
using Opc.Ua.Configuration;
using Opc.Ua.Server;

using Calrito.Opc.Ua.Configuration;

namespace Calrito.Opc.Ua.Server
{
    /// <summary>
    /// The Server Toolkit derivation of the <see cref="StandardServer"/>.
    /// </summary>
    /// 
    public abstract class UaServer : StandardServer
    {
        #region Internal Cpnstants
        /// <summary>
        /// Paths built from this constant keep the %CommonApplicationData% token unexpanded.
        /// </summary>
        private const string DefaultToolkitFilesLocation = "%CommonApplicationData%\\Calrito\\OpcUaNetStandardToolkit";
        #endregion

        #region Public Constructors

        /// <summary>
        /// Constructor - Initializes specific private and public members.
        /// </summary>
        public UaServer () : base ()
        {
            // ManufacturerName can be changed before start, because LoadServerProperties reads it.
            this.ManufacturerName = "Calrito";
            this.m_reverseConnectInterval = UaServer.DefaultReverseConnectInterval;
            this.m_reverseConnectTimeout = UaServer.DefaultReverseConnectTimeout;
            this.m_reverseConnectRejectTimeout = UaServer.DefaultReverseConnectRejectTimeout;
            this.m_reverseConnections = new Dictionary<Uri, ReverseConnectDetails>();
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets the server configuration.
        /// </summary>
        /// <value>The server configuration.</value>
        public new ApplicationConfiguration Configuration => base.Configuration;
        /// <summary>
        /// Gets the server toolkit configuration.
        /// </summary>
        /// <value>The server toolkit configuration.</value>
        public ServerToolkitConfiguration ServerToolkitConfiguration
        {
            // Once the field is set, it is returned without parsing again. If the getter runs
            // before a configuration exists, the default instance is cached, and the extension is
            // not parsed later.
            get
            {
                // take note of configuration changes
                if (this.m_serverToolkitConfiguration == null)
                {
                    if (this.Configuration != null)
                    {
                        this.m_serverToolkitConfiguration = this.Configuration.ParseExtension<ServerToolkitConfiguration>();
                    }
                }

                // return default configuration
                if (this.m_serverToolkitConfiguration == null)
                {
                    this.m_serverToolkitConfiguration = new ServerToolkitConfiguration();
                }

                // return last valid configuration
                return this.m_serverToolkitConfiguration;
            }
        }
        /// <summary>
        /// Gets the manufacturer name.
        /// </summary>
        /// <value>The manufacturer name.</value>
        public string ManufacturerName { get; set; }

        /// <summary>
        /// Gets the default interval in milliseconds between reverse connect attempts.
        /// </summary>
        public static int DefaultReverseConnectInterval => 10000;

        /// <summary>
        /// Gets the default timeout in milliseconds for reverse connect attempts.
        /// </summary>
        public static int DefaultReverseConnectTimeout => 30000;

        /// <summary>
        /// Gets the default timeout in milliseconds after a client rejected a reverse connection.
        /// </summary>
        public static int DefaultReverseConnectRejectTimeout => 20000;
        #endregion

        #region Public Methods

        /// <summary>
        /// Starts the server with the port number in specified configuration.
        /// Defaults to anonymous accounts and basic security for authentication and security.
        /// </summary>
        /// <param name="configFilePath">The path of the configuration file.</param>
        public async Task Start(string configFilePath)
        {
            if (configFilePath == null) throw new ArgumentNullException(nameof(configFilePath));

            // load the application configuration.
            var configuration = await ApplicationConfiguration.Load(new FileInfo(configFilePath),
                ApplicationType.Server, typeof(ApplicationConfiguration)).ConfigureAwait(false);
            // Brute-force prevention is set up only by this overload and only when the extension
            // is present and enabled. The other Start overloads leave the guard as it is.
            // Configured values are cast to int.
            var security = configuration.ParseExtension<ServerSecurityConfiguration>();
            if (security != null)
            {
                var bruteForceAttackPrevention = security.BruteForceAttackPrevention;
                if (bruteForceAttackPrevention != null && bruteForceAttackPrevention.Enable)
                {
                    this.m_accessGuard = new AccessGuard(new AccessGuardPassIfAllowed(
                        (int)bruteForceAttackPrevention.MinimumRetryInterval,
                        (int)bruteForceAttackPrevention.NrAttemptsBeforeInc,
                        (int)bruteForceAttackPrevention.IncrementTimeValue,
                        bruteForceAttackPrevention.StopNewConnections,
                        (int)bruteForceAttackPrevention.NrIncDelaysBeforeStop)
                    );
                }
            }
            await Start(configuration).ConfigureAwait(false);
        }
        /// <summary>
        /// Starts the server with the port number in specified configuration.
        /// Defaults to anonymous accounts and basic security for authentication and security.
        /// </summary>
        public async Task Start(ApplicationConfiguration applicationConfiguration)
        {
            if (applicationConfiguration == null) throw new ArgumentNullException(nameof(applicationConfiguration));

            // check the application certificate.
            var applicationInstance = new ApplicationInstance()
            {
                ApplicationType = ApplicationType.Server,
                ConfigurationType = typeof(ApplicationConfiguration),
                ApplicationConfiguration = applicationConfiguration
            };
            // The configuration is fixed up before StartInternalAsync validates it.
            ApplicationInstance.FixupAppConfig(applicationConfiguration);

            // Start Internal
            await StartInternalAsync(applicationInstance, applicationConfiguration).ConfigureAwait(false);
        }
        /// <summary>
        /// Starts the server with the port number in specified configuration.
        /// Defaults to anonymous accounts and basic security for authentication and security.
        /// </summary>
        public async Task Start(ApplicationConfigurationBuilderEx applicationConfigurationBuilder)
        {
            if (applicationConfigurationBuilder == null) throw new ArgumentNullException(nameof(applicationConfigurationBuilder));

            // Start Internal
            await StartInternalAsync(applicationConfigurationBuilder.ApplicationInstance,
                       applicationConfigurationBuilder.ApplicationConfiguration).ConfigureAwait(false);
        }
        /// <summary>
        /// Starts the server with a default security configuration without a configuration file.
        /// </summary>
        /// <param name="portNumber">The port number to listen for connections.</param>
        /// <param name="securityPolicies">The security policies to use.</param>
        /// <param name="userTokenPolicies">The user token policies to use.</param>
        public async Task Start(
            uint portNumber,
            ServerSecurityPolicyCollection securityPolicies = null,
            UserTokenPolicyCollection userTokenPolicies = null)
        {
            // create the hard coded configuration.
            var configuration = new ApplicationConfiguration() {
                ApplicationName = this.GetType().Name,
                ApplicationType = ApplicationType.Server,
                ApplicationUri = Utils.Format(@"urn:localhost:Calrito:UANETStandardToolkit:" + this.GetType().Name),
                TransportConfigurations = new TransportConfigurationCollection(),
                TransportQuotas = new TransportQuotas { OperationTimeout = 15000 },
                ServerConfiguration = new ServerConfiguration {
                    BaseAddresses = new StringCollection { $"opc.tcp://localhost:{portNumber}/{this.GetType().Name}" }
                },
                TraceConfiguration = new TraceConfiguration() {
                    OutputFilePath = $"{DefaultToolkitFilesLocation}\\logs\\{this.GetType().Name}.log",
                    TraceMasks = 519
                }
            };
            // A null policy set gets the three defaults. A collection that is passed in is used as
            // given, even when empty.
            if (securityPolicies == null)
            {
                configuration.ServerConfiguration.SecurityPolicies = new ServerSecurityPolicyCollection {
                    new ServerSecurityPolicy {
                        SecurityMode = MessageSecurityMode.None,
                        SecurityPolicyUri = SecurityPolicies.None
                    },
                    new ServerSecurityPolicy {
                        SecurityMode = MessageSecurityMode.Sign,
                        SecurityPolicyUri = SecurityPolicies.Basic256Sha256
                    },
                    new ServerSecurityPolicy {
                        SecurityMode = MessageSecurityMode.SignAndEncrypt,
                        SecurityPolicyUri = SecurityPolicies.Basic256Sha256
                    },
                };
            }
            else { configuration.ServerConfiguration.SecurityPolicies = securityPolicies; }
            // The default user token policies include Certificate, which is what makes
            // CreateUserIdentityValidators build the user certificate validator.
            if (userTokenPolicies == null)
            {
                configuration.ServerConfiguration.UserTokenPolicies = new UserTokenPolicyCollection {
                    new UserTokenPolicy {
                        TokenType = UserTokenType.Anonymous,
                        SecurityPolicyUri = SecurityPolicies.None
                    },
                    new UserTokenPolicy {
                        TokenType = UserTokenType.UserName,
                        SecurityPolicyUri = SecurityPolicies.Basic256Sha256
                    },
                    new UserTokenPolicy {
                        TokenType = UserTokenType.Certificate,
                        SecurityPolicyUri = SecurityPolicies.Basic256Sha256
                    }
                };
            }
            else { configuration.ServerConfiguration.UserTokenPolicies = userTokenPolicies; }

            // default security configuration
            configuration.SecurityConfiguration = new SecurityConfiguration() {
                ApplicationCertificate = new CertificateIdentifier {
                    SubjectName = this.GetType().Name,
                    StoreType = CertificateStoreType.Directory,
                    StorePath = $"{DefaultToolkitFilesLocation}\\pki\\own"
                },
                TrustedPeerCertificates = new CertificateTrustList {
                    StoreType = CertificateStoreType.Directory,
                    StorePath = $"{DefaultToolkitFilesLocation}\\pki\\trusted"
                },
                TrustedIssuerCertificates = new CertificateTrustList {
                    StoreType = CertificateStoreType.Directory,
                    StorePath = $"{DefaultToolkitFilesLocation}\\pki\\issuer"
                },
                RejectedCertificateStore = new CertificateTrustList {
                    StoreType = CertificateStoreType.Directory,
                    StorePath = $"{DefaultToolkitFilesLocation}\\pki\\rejected"
                },
                UserIssuerCertificates = new CertificateTrustList {
                    StoreType = CertificateStoreType.Directory,
                    StorePath = $"{DefaultToolkitFilesLocation}\\pki\\issuerUser"
                },
                TrustedUserCertificates = new CertificateTrustList {
                    StoreType = CertificateStoreType.Directory,
                    StorePath = $"{DefaultToolkitFilesLocation}\\pki\\trustedUser"
                },
                AutoAcceptUntrustedCertificates = false
            };

            // Start Internal
            await Start(configuration).ConfigureAwait(false);
        }
        /// <summary>
        /// Gets the active listeners uris.
        /// </summary>
        /// <returns></returns>
        public List<string> GetActiveListenersUris()
        {
            var listenersUris = new List<string>();

            foreach (var listener in TransportListeners)
            {
                // TCP listeners are read directly. Other listener types go through reflection, so
                // the HTTPS bindings assembly is needed only when it is deployed.
                if (listener is global::Opc.Ua.Bindings.TcpTransportListener)
                {
                    listenersUris.Add((listener as global::Opc.Ua.Bindings.TcpTransportListener)?.EndpointUrl.AbsoluteUri);
                }
                else
                {
                    // A missing HTTPS assembly, or a listener whose type lacks this property,
                    // throws and is caught here. That listener is traced and left out of the list.
                    try
                    {
                        var httpsTransportType = Assembly.Load("Opc.Ua.Bindings.Https")
                            .GetType("Opc.Ua.Bindings.HttpsTransportListener", false);
                        if (httpsTransportType != null)
                        {
                            if (httpsTransportType.GetProperty("EndpointUrl")?.GetValue(listener) is Uri endpointUrl)
                            {
                                listenersUris.Add(endpointUrl.AbsoluteUri);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        Utils.Trace(e, "GetActiveListenersUris failed for listener {0}", listener);
                    }
                }
            }

            return listenersUris;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Starts the server.
        /// </summary>
        private async Task StartInternalAsync(
            ApplicationInstance applicationInstance,
            ApplicationConfiguration applicationConfiguration)
        {
            // Tracing is applied before validation so that messages from Validate and the
            // certificate check use the configured settings.
            if (applicationConfiguration.TraceConfiguration != null)
            {
                applicationConfiguration.TraceConfiguration.ApplySettings();
            }

            // validate the application.
            await applicationConfiguration.Validate(applicationInstance.ApplicationType).ConfigureAwait(false);

            // Set the application name for the CertificateIdentifier to match the application name.
            if (applicationConfiguration.SecurityConfiguration != null &&
                applicationConfiguration.SecurityConfiguration.ApplicationCertificate != null &&
                string.IsNullOrEmpty(applicationConfiguration.SecurityConfiguration.ApplicationCertificate.SubjectName))
            {
                // An empty certificate subject falls back to the application name.
                applicationConfiguration.SecurityConfiguration.ApplicationCertificate.SubjectName = applicationConfiguration.ApplicationName;
            }

            // update the server certificate lifetime.
            ServerToolkitConfiguration serverToolkitConfiguration = applicationConfiguration
                .ParseExtension<ServerToolkitConfiguration>();
            // Without the toolkit extension, the default instance's certificate lifetime is used.
            if (serverToolkitConfiguration == null)
            {
                serverToolkitConfiguration = new ServerToolkitConfiguration();
            }

            // check the application certificate.
            await applicationInstance.CheckApplicationInstanceCertificate(
                false, 0, serverToolkitConfiguration.ServerCertificateLifeTime).ConfigureAwait(false);

            // Every thing ok, Start the server
            await applicationInstance.Start(this).ConfigureAwait(false);

            // start listening:
            var activeListeners = GetActiveListenersUris();
            // A start that opens no listener is rolled back and fails with BadInternalError, so
            // Start never completes with the server unreachable.
            if (activeListeners?.Count > 0)
            {
                var sb = new StringBuilder();
                sb.AppendFormat("UaServer.Start - Server is listening on {0} addresses:\n", activeListeners.Count);
                foreach (string sUri in activeListeners) sb.AppendLine(sUri);
                var rcd = GetReverseConnections();
                if (rcd?.Count > 0)
                {
                    sb.AppendFormat("Server has {0} ReverseConnections:", rcd.Count);
                    foreach (var item in rcd) sb.AppendLine(item.Key.ToString());
                }
                Utils.Trace(sb.ToString());
            }
            else
            {
                applicationInstance.Stop();
                var ex = "The UaServer.Start() did not open any active listener therefore the server is not operational.";
                Utils.Trace(Utils.TraceMasks.Error, ex);
                throw new ServiceResultException(StatusCodes.BadInternalError, ex);
            }
        }
        #endregion

        #region StandardServer Overrides
        // Server Overrides

        /// <summary>
        /// Loads the non-configurable properties for the application.
        /// </summary>
        /// <returns>The application description.</returns>
        protected override ServerProperties LoadServerProperties()
        {
            var properties = new ServerProperties {
                ManufacturerName = this.ManufacturerName,
                ProductName = this.Configuration.ApplicationName,
                ProductUri = this.Configuration.ProductUri,
                SoftwareVersion = Utils.GetAssemblySoftwareVersion(),
                BuildNumber = Utils.GetAssemblyBuildNumber(),
                BuildDate = Utils.GetAssemblyTimestamp()
            };

            var version = Assembly.GetAssembly(typeof(UaServer)).GetName().Version;
            properties.SoftwareVersion = version.ToString(3);
            properties.BuildNumber = version.Revision.ToString();
            properties.BuildDate = File.GetLastWriteTimeUtc(Assembly.GetAssembly(typeof(UaServer)).Location);

            return properties;
        }

        /// <summary>
        /// Registers the known types and creates the resource manager.
        /// </summary>
        protected override ResourceManager CreateResourceManager(IServerInternal server, ApplicationConfiguration configuration)
        {
            // Registration runs under the server lock and before the base creates the resource
            // manager. It goes through ServerInternal.DefaultSystemContext.
            lock (Lock)
            {
                RegisterTypes();
            }
            return base.CreateResourceManager(server, configuration);
        }

        /// <summary>
        /// Logs server starting information.
        /// </summary>
        protected override void OnServerStarting(ApplicationConfiguration configuration)
        {
            Utils.Trace("The server is starting.");
            base.OnServerStarting(configuration);
            // This runs after the base starting logic because it mutates
            // configuration.SecurityConfiguration and builds the validator that
            // ValidateUserCertificate depends on.
            CreateUserIdentityValidators(configuration);
        }

        /// <summary>
        /// Event call after server has started.
        /// </summary>
        /// <param name="server"></param>
        protected override void OnServerStarted(IServerInternal server)
        {
            // The base call runs first so that the node managers, including the roles manager,
            // exist before they are searched.
            base.OnServerStarted(server);

            // initialize the role state helper
            RolesNodeManager roleManager = server.NodeManager.NodeManagers
                .FirstOrDefault(m => m is RolesNodeManager) as RolesNodeManager;
            if (roleManager != null)
            {
                // The helper routes every add or remove of a mapping rule through
                // ValidateIdentityMappingRuleHandler.
                var state = new RoleStateHelper(server, ValidateIdentityMappingRuleHandler);
                roleManager.SetRoleStateHelper(state);
                OnRoleSetInitialized(server, state);
            }

            // create and hook up user validator
            server.SessionManager.ImpersonateUser += SessionManager_ImpersonateUser;
            // finalize the node manager startup
            try
            {
                NodeState modellingRulesFolder = ServerInternal.DiagnosticsNodeManager
                    .FindPredefinedNode(ObjectIds.Server_ServerCapabilities_ModellingRules, null);
                if (modellingRulesFolder != null)
                {
                    // Each reference is added only if it is missing, so a folder that already
                    // holds some of these rules gains no duplicates. Any exception in this block
                    // is swallowed without a trace.
                    if (!modellingRulesFolder.ReferenceExists(
                        ReferenceTypeIds.HasComponent, false,
                        ObjectIds.ModellingRule_Mandatory)
                    )
                    {
                        modellingRulesFolder.AddReference(
                            ReferenceTypeIds.HasComponent, false,
                            ObjectIds.ModellingRule_Mandatory);
                    }
                    if (!modellingRulesFolder.ReferenceExists(
                        ReferenceTypeIds.HasComponent, false,
                        ObjectIds.ModellingRule_Optional)
                    )
                    {
                        modellingRulesFolder.AddReference(
                            ReferenceTypeIds.HasComponent, false,
                            ObjectIds.ModellingRule_Optional);
                    }
                    if (!modellingRulesFolder.ReferenceExists(
                        ReferenceTypeIds.HasComponent, false,
                        ObjectIds.ModellingRule_MandatoryPlaceholder)
                    )
                    {
                        modellingRulesFolder.AddReference(
                            ReferenceTypeIds.HasComponent, false,
                            ObjectIds.ModellingRule_MandatoryPlaceholder);
                    }
                    if (!modellingRulesFolder.ReferenceExists(
                        ReferenceTypeIds.HasComponent, false,
                        ObjectIds.ModellingRule_OptionalPlaceholder)
                    )
                    {
                        modellingRulesFolder.AddReference(
                            ReferenceTypeIds.HasComponent, false,
                            ObjectIds.ModellingRule_OptionalPlaceholder);
                    }
                    if (!modellingRulesFolder.ReferenceExists(
                        ReferenceTypeIds.HasComponent, false,
                        ObjectIds.ModellingRule_ExposesItsArray)
                    )
                    {
                        modellingRulesFolder.AddReference(
                            ReferenceTypeIds.HasComponent, false,
                            ObjectIds.ModellingRule_ExposesItsArray);
                    }
                }
            }
            catch { }
            // Reverse connections are loaded from the configuration before the timer starts, so
            // the first tick already sees them.
            UpdateReverseConnections(Configuration);
            EnableReverseConnectTimer();
        }

        /// <summary>
        /// Called after the configuration is updated.
        /// </summary>
        protected override void OnUpdateConfiguration(ApplicationConfiguration configuration)
        {
            base.OnUpdateConfiguration(configuration);
            // A configuration update reloads the configured entries, while the running timer keeps
            // going.
            UpdateReverseConnections(configuration);
        }
        /// <summary>
        /// Reset Used Index vales.
        /// </summary>
        protected override void OnServerStopping()
        {
            NodeManager.ResetLastUsedIndexes();
            // The reverse-connect timer is stopped before the base shutdown, so no connection
            // attempt starts while the server is going down.
            DisposeReverseConnectTimer();
            base.OnServerStopping();
        }
        #endregion

        #region Role State Helper Virtual Methods may be overridden
        /// <summary>
        /// Initializes the well known roles and identities
        /// </summary>
        /// <remarks>
        /// Derrived class may override if necessarry
        /// </remarks>
        /// <param name="server">The server.</param>
        /// <param name="roleStateHelper">The role state helper.</param>
        public virtual void OnRoleSetInitialized(IServerInternal server, IRoleStateHelper roleStateHelper)
        {
            // This is called only when a RolesNodeManager was found at start-up. It seeds the two
            // default mappings through the helper, so they pass the same validation handler.
            if (roleStateHelper != null)
            {
                // by default the Annonymous role is mapped to all anonymous user tokens
                roleStateHelper.AddIdentityToRoleState(ObjectIds.WellKnownRole_Anonymous, new IdentityMappingRuleType {
                    CriteriaType = IdentityCriteriaType.Anonymous
                });
                // by default the Authenticated User role is mapped to all logged users
                roleStateHelper.AddIdentityToRoleState(ObjectIds.WellKnownRole_AuthenticatedUser, new IdentityMappingRuleType {
                    CriteriaType = IdentityCriteriaType.AuthenticatedUser
                });
            }
        }

        /// <summary>
        /// Validates the value stored in a UserName mapping rule
        /// </summary>
        /// <remarks>
        /// Derrived class may implement business logic
        /// </remarks>
        /// <param name="roleId">The role identifier.</param>
        /// <param name="userName">User name validated in mapping role.</param>
        /// <returns>ServiceResult.Good after validation by default</returns>
        protected virtual ServiceResult ValidateRoleUserNameCriteria(NodeId roleId, string userName)
        {
            return StatusCodes.Good;
        }

        /// <summary>
        /// Validates the value stored in a Thumbprint mapping rule
        /// </summary>
        /// <remarks>
        /// Derrived class may implement business logic
        /// </remarks>
        /// <param name="roleId">The role identifier.</param>
        /// <param name="thumbprint">The certificate's thumbprint validated in mapping role.</param>
        /// <returns>ServiceResult.Good after validation by default</returns>
        protected virtual ServiceResult ValidateRoleThumbprintCriteria(NodeId roleId, string thumbprint)
        {
            return StatusCodes.Good;
        }

        /// <summary>
        /// Validates the value stored in restriction mapping rule
        /// </summary>
        /// <remarks>
        /// Derrived class may implement business logic
        /// </remarks>
        /// <param name="roleId">The role identifier.</param>
        /// <param name="restrictionName">The restriction name validated in mapping role.</param>
        /// <returns>ServiceResult.Good after validation by default</returns>
        protected virtual ServiceResult ValidateRoleRestrictionNameCriteria(NodeId roleId, string restrictionName)
        {
            return StatusCodes.Good;
        }

        /// <summary>
        /// Validates the value stored in a GROUPID mapping rule
        /// </summary>
        /// <remarks>
        /// Derrived class may implement business logic
        /// </remarks>
        /// <param name="groupId">The group identifier.</param>
        /// <param name="roleId">The role identifier.</param>
        /// <returns></returns>
        protected virtual ServiceResult ValidateGroupIdCriteria(string groupId, NodeId roleId)
        {
            return ServiceResult.Good;
        }

        /// <summary>
        /// Validates the ANNONYMOUS mapping rule
        /// </summary>
        /// <remarks>
        /// Derrived class may override to deny mapped identities
        /// </remarks>
        /// <param name="roleId">The role identifier.</param>
        /// <returns></returns>
        protected virtual ServiceResult ValidateRoleAnonymousCriteria(NodeId roleId)
        {
            // annonymous mapping rule allowed only in WellKnownRole_Anonymous
            if (roleId == ObjectIds.WellKnownRole_Anonymous)
            {
                return ServiceResult.Good;
            }
            else
            {
                return ServiceResult.Create(StatusCodes.BadInvalidArgument,
                    "ANONYMOUS_5 mapping rule can only be be added to Annonymous role.");
            }
        }

        /// <summary>
        /// Validates the AUTHENTICATEDUSER mapping rule
        /// </summary>
        /// <remarks>
        /// Derrived class may overrirde to deny mapped identities
        /// </remarks>
        /// <param name="roleId">The role identifier.</param>
        /// <returns></returns>
        protected virtual ServiceResult ValidateRoleAuthenticatedUserCriteria(NodeId roleId)
        {
            // authenticated user mapping rule is not allowed in WellKnownRole_Anonymous
            if (roleId == ObjectIds.WellKnownRole_Anonymous)
            {
                return ServiceResult.Create(StatusCodes.BadInvalidArgument,
                    "AUTHENTICATED_USER_6 mapping rule can not be be added to Annonymous role.");
            }
            return ServiceResult.Good;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Registers known types with Object and Variable factories.
        /// </summary>
        /// <param name="library">If null register base implementation.</param>
        protected void RegisterTypes(Assembly library = null)
        {
            RegisterKnownVariableTypes(library);
            RegisterKnownObjectTypes(library);
        }

        /// <summary>
        /// Registers known variable type instances with <see cref="ISystemContext.NodeStateFactory"/>
        /// </summary>
        /// <param name="library">If null register base implementation.</param>
        private void RegisterKnownVariableTypes(Assembly library = null)
        {
            try
            {
                Type baseVariableType = typeof(BaseVariableState);
                // With no assembly given, the assembly that defines BaseVariableState is scanned.
                // Derived servers pass their own assembly to register their types.
                if (library == null)
                {
                    library = baseVariableType.GetTypeInfo().Assembly;
                }

                // register well known variable types from assembly
                IEnumerable<Type> types = library
                    // get all types assignable from BaseVariableState
                    .GetTypes().Where(t => baseVariableType.IsAssignableFrom(t))
                    // enumerate all types
                    .Where(t => !t.GetTypeInfo().IsAbstract && !t.GetTypeInfo().ContainsGenericParameters);
                foreach (Type type in types)
                {
                    // Each type is built through a public constructor that takes one parent
                    // argument. A type without one, or a failed cast, throws and ends the whole
                    // loop. Types after it stay unregistered and only one error is traced.
                    NodeId defaultTypeID = (type.Assembly.CreateInstance(type.FullName,
                        false, BindingFlags.Public | BindingFlags.CreateInstance | BindingFlags.Instance,
                        null, new[] { (object)new BaseObjectState(null) },
                        null, null) as BaseVariableState).GetDefaultTypeDefinitionId(ServerInternal.DefaultSystemContext);
                    // Types whose default type definition is the null NodeId are not registered.
                    if (!defaultTypeID.IsNullNodeId)
                    {
                        ServerInternal.DefaultSystemContext.NodeStateFactory.RegisterType(defaultTypeID, type);
                    }
                }
            }
            catch (Exception e)
            {
                Utils.Trace(Utils.TraceMasks.Error, "UaServer.RegisterKnownVariableTypes",
                    string.Format("Unexpected error RegisterKnownVariableTypes : {0}", e.Message));
            }
        }

        /// <summary>
        /// Registers known object type instances with <see cref="ISystemContext.NodeStateFactory"/>
        /// </summary>
        /// <param name="library">If null register base implementation.</param>
        private void RegisterKnownObjectTypes(Assembly library = null)
        {
            try
            {
                Type baseObjectStateType = typeof(BaseObjectState);
                if (library == null)
                {
                    library = baseObjectStateType.GetTypeInfo().Assembly;
                }

                // register well known object types from assembly
                IEnumerable<Type> types = library
                    // get all types assignable from BaseObjectType
                    .GetTypes().Where(t => baseObjectStateType.IsAssignableFrom(t))
                    // exclude ServerObjectState
                    .Where(t => !t.Equals(typeof(ServerObjectState)))
                    // enumerate all types
                    .Where(t => !t.GetTypeInfo().IsAbstract && !t.GetTypeInfo().ContainsGenericParameters);

                foreach (Type type in types)
                {
                    NodeId defaultTypeID = (type.Assembly.CreateInstance(type.FullName, false,
                        BindingFlags.Public | BindingFlags.CreateInstance | BindingFlags.Instance,
                        null, new[] { (object)new BaseObjectState(null) }, null, null) as BaseObjectState)
                        .GetDefaultTypeDefinitionId(ServerInternal.DefaultSystemContext);
                    if (!defaultTypeID.IsNullNodeId)
                    {
                        ServerInternal.DefaultSystemContext.NodeStateFactory.RegisterType(defaultTypeID, type);
                    }
                }
            }
            catch (Exception e)
            {
                Utils.Trace(Utils.TraceMasks.Error, "UaServer.RegisterKnownObjectTypes",
                    string.Format("Unexpected error RegisterKnownObjectTypes : {0}", e.Message));
            }
        }
        #endregion

        #region UA Services Overrides
        /// <summary>
        /// Server Overrides to check for demo quotas
        /// </summary>
        public override ResponseHeader ActivateSession(RequestHeader requestHeader, SignatureData clientSignature,
            SignedSoftwareCertificateCollection clientSoftwareCertificates, StringCollection localeIds,
            ExtensionObject userIdentityToken, SignatureData userTokenSignature,
            out byte[] serverNonce, out StatusCodeCollection results,
            out DiagnosticInfoCollection diagnosticInfos)
        {
            // trace the current demo license usage.
            if (!License.IsLicensed(LicenseFeature.Server))
            {
                Utils.Trace(Utils.TraceMasks.Error, "Calrito.Opc.Ua.Server.UaServer : {0}", "Service call rejected. Demo Mode expired!");
                throw new ServiceResultException(StatusCodes.BadLicenseExpired);
            }

            // get the session
            Session session = ServerInternal.SessionManager?.GetSession(requestHeader.AuthenticationToken);
            try
            {
                // block access on BruteForceAttackPrevention
                if (m_accessGuard != null)
                {
                    // The guard is locked before Pass and always unlocked in finally, including
                    // when Pass rejects or the base activation throws.
                    m_accessGuard.Lock();
                    if (!m_accessGuard.Pass(requestHeader, session, ServerInternal))
                    {
                        Utils.Trace(Utils.TraceMasks.Error, "Calrito.Opc.Ua.Server.UaServer : {0}", "Service call rejected. Does not pass client access criteria!");
                        throw new ServiceResultException(StatusCodes.BadUserAccessDenied);
                    }
                }
                // Process Base Server Service
                ResponseHeader response = base.ActivateSession(requestHeader, clientSignature,
                    clientSoftwareCertificates, localeIds, userIdentityToken,
                    userTokenSignature, out serverNonce, out results, out diagnosticInfos);
                // update active and pending list for BruteForceAttackPrevention
                if (m_accessGuard != null)
                {
                    // The guard is updated only with a successful response. An activation that
                    // throws skips Update.
                    m_accessGuard.Update(response, session, ServerInternal);
                }
                // done
                return response;
            }
            finally
            {
                if (m_accessGuard != null)
                {
                    m_accessGuard.Unlock();
                }
            }
        }

        /// <summary>
        /// Server Overrides to check for demo quotas
        /// </summary>
        public override ResponseHeader Browse(RequestHeader requestHeader,
            ViewDescription view, uint requestedMaxReferencesPerNode,
            BrowseDescriptionCollection nodesToBrowse,
            out BrowseResultCollection results, out DiagnosticInfoCollection diagnosticInfos)
        {
            // NB: This method should not be over loaded in order to maximize performance.
            // However, in order to support the the Demo Mode we have no other choice other 
            // then overriding the service call.
            //
            // trace the current demo license usage.
            if (!License.IsLicensed(LicenseFeature.Server))
            {
                Utils.Trace(Utils.TraceMasks.Error, "Calrito.Opc.Ua.Server.UaServer : {0}", "Service call rejected. Demo Mode expired!");
                throw new ServiceResultException(StatusCodes.BadLicenseExpired);
            }

            // everything all right, resume to default implementation:
            return base.Browse(requestHeader, view, requestedMaxReferencesPerNode, nodesToBrowse, out results, out diagnosticInfos);
        }

        /// <summary>
        /// Server Overrides to check for demo quotas
        /// </summary>
        public override ResponseHeader Read(RequestHeader requestHeader, double maxAge,
            TimestampsToReturn timestampsToReturn, ReadValueIdCollection nodesToRead,
            out DataValueCollection results, out DiagnosticInfoCollection diagnosticInfos)
        {
            // NB: This method should not be over loaded in order to maximize performance.
            // However, in order to support the the Demo Mode we have no other choice other 
            // then overriding the service call.
            //
            // trace the current demo license usage.
            if (!License.IsLicensed(LicenseFeature.Server))
            {
                Utils.Trace(Utils.TraceMasks.Error, "Calrito.Opc.Ua.Server.UaServer : {0}", "Service call rejected. Demo Mode expired!");
                throw new ServiceResultException(StatusCodes.BadLicenseExpired);
            }

            // everything all right, resume to default implementation:
            return base.Read(requestHeader, maxAge, timestampsToReturn, nodesToRead, out results, out diagnosticInfos);
        }

        /// <summary>
        /// Server Overrides to check for demo quotas
        /// </summary>
        public override ResponseHeader Write(RequestHeader requestHeader,
            WriteValueCollection nodesToWrite, out StatusCodeCollection results,
            out DiagnosticInfoCollection diagnosticInfos)
        {
            // NB: This method should not be over loaded in order to maximize performance.
            // However, in order to support the the Demo Mode we have no other choice other 
            // then overriding the service call.
            //
            // trace the current demo license usage.
            if (!License.IsLicensed(LicenseFeature.Server))
            {
                Utils.Trace(Utils.TraceMasks.Error, "Calrito.Opc.Ua.Server.UaServer : {0}", "Service call rejected. Demo Mode expired!");
                throw new ServiceResultException(StatusCodes.BadLicenseExpired);
            }

            // everything all right, resume to default implementation:
            return base.Write(requestHeader, nodesToWrite, out results, out diagnosticInfos);
        }

        /// <summary>
        /// Server Overrides to check for demo quotas
        /// </summary>
        public override ResponseHeader Publish(RequestHeader requestHeader,
            SubscriptionAcknowledgementCollection subscriptionAcknowledgments,
            out uint subscriptionId, out UInt32Collection availableSequenceNumbers,
            out bool moreNotifications, out NotificationMessage notificationMessage,
            out StatusCodeCollection results, out DiagnosticInfoCollection diagnosticInfos)
        {
            // ValidateRequest is outside the try because there is no context to complete if it
            // throws. Every request that gets a context is paired with OnRequestComplete in
            // finally.
            OperationContext context = ValidateRequest(requestHeader, RequestType.Publish);

            try
            {
                // trace the current request
                Utils.Trace("PUBLISH #{0} RECEIVED. TIME={1:hh:mm:ss.fff}", requestHeader.RequestHandle, requestHeader.Timestamp);

                // call the subscription manager
                notificationMessage = ServerInternal.SubscriptionManager.Publish(
                    context,
                    subscriptionAcknowledgments,
                    null,
                    out subscriptionId,
                    out availableSequenceNumbers,
                    out moreNotifications,
                    out results,
                    out diagnosticInfos);

                // trace the current demo license usage.
                if (!License.IsLicensed(LicenseFeature.Server))
                {
                    Utils.Trace(Utils.TraceMasks.Error, "Calrito.Opc.Ua.Server.UaServer : {0}", "Service call rejected. Demo Mode expired!");
                    throw new ServiceResultException(StatusCodes.BadLicenseExpired);
                }

                return CreateResponse(requestHeader, context.StringTable);
            }
            catch (ServiceResultException e)
            {
                // Only ServiceResultException is counted as a rejected request, with security
                // status codes also counted separately. Other exception types propagate without
                // being counted or translated.
                lock (ServerInternal.DiagnosticsWriteLock)
                {
                    ServerInternal.ServerDiagnostics.RejectedRequestsCount++;

                    if (IsSecurityError(e.StatusCode))
                    {
                        ServerInternal.ServerDiagnostics.SecurityRejectedRequestsCount++;
                    }
                }

                throw TranslateException(context, e);
            }
            finally
            {
                OnRequestComplete(context);
            }
        }
        #endregion

        #region Role Manager Handlers
        /// <summary>
        /// Creates the user identity validators.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        private void CreateUserIdentityValidators(ApplicationConfiguration configuration)
        {
            for (int ii = 0; ii < configuration.ServerConfiguration.UserTokenPolicies.Count; ii++)
            {
                UserTokenPolicy userTokenPolicy = configuration.ServerConfiguration.UserTokenPolicies[ii];

                switch (userTokenPolicy.TokenType)
                {
                    case UserTokenType.Certificate:
                        {
                            // Missing user stores are filled in with the toolkit's default
                            // directories, so the validator always has trust lists to use.
                            if (configuration.SecurityConfiguration.UserIssuerCertificates == null)
                            {
                                configuration.SecurityConfiguration.UserIssuerCertificates = new CertificateTrustList {
                                    StoreType = CertificateStoreType.Directory,
                                    StorePath = $"{DefaultToolkitFilesLocation}\\pki\\issuerUser"
                                };
                            }
                            if (configuration.SecurityConfiguration.TrustedUserCertificates == null)
                            {
                                configuration.SecurityConfiguration.TrustedUserCertificates = new CertificateTrustList {
                                    StoreType = CertificateStoreType.Directory,
                                    StorePath = $"{DefaultToolkitFilesLocation}\\pki\\trustedUser"
                                };
                            }
                            // A validator is built for each Certificate policy, and the last one
                            // built is kept. The first Update loads the application security
                            // settings. The second then swaps in the user issuer and trusted
                            // lists, so user certificates are checked against those rather than
                            // the peer lists.
                            m_userCertificateValidator = new CertificateValidator();
                            m_userCertificateValidator.Update(configuration.SecurityConfiguration).Wait();
                            m_userCertificateValidator.Update(
                                configuration.SecurityConfiguration.UserIssuerCertificates,
                                configuration.SecurityConfiguration.TrustedUserCertificates,
                                configuration.SecurityConfiguration.RejectedCertificateStore);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Validates the identity mapping rule
        /// </summary>
        /// <param name="identityMappingRule">The identity to be validated</param>
        /// <param name="roleId">An optional roleNodeId</param>
        /// <returns>ServiceResult.Good if successfull.</returns>
        /// <remarks>
        /// This function is called when AddIdentityToRoleState or RemoveIdentityFromRoleState
        /// are called by the StateHelper instance
        /// </remarks>
        private ServiceResult ValidateIdentityMappingRuleHandler(IdentityMappingRuleType identityMappingRule, NodeId roleId = null)
        {
            switch (identityMappingRule.CriteriaType)
            {
                case IdentityCriteriaType.UserName:
                    {
                        return ValidateRoleUserNameCriteria(roleId, identityMappingRule.Criteria);
                    }
                case IdentityCriteriaType.Thumbprint:
                    {
                        return ValidateRoleThumbprintCriteria(roleId, identityMappingRule.Criteria);
                    }
                case IdentityCriteriaType.Role:
                    {
                        return ValidateRoleRestrictionNameCriteria(roleId, identityMappingRule.Criteria);
                    }
                case IdentityCriteriaType.GroupId:
                    {
                        return ValidateGroupIdCriteria(identityMappingRule.Criteria, roleId);
                    }
                case IdentityCriteriaType.Anonymous:
                    {
                        // Anonymous and AuthenticatedUser rules must carry null or empty criteria
                        // before the role check runs.
                        ServiceResult sr = ValidateNullUserCriteria(
                            identityMappingRule.Criteria, IdentityCriteriaType.Anonymous);
                        if (!ServiceResult.IsGood(sr))
                        {
                            return sr;
                        }

                        return ValidateRoleAnonymousCriteria(roleId);
                    }
                case IdentityCriteriaType.AuthenticatedUser:
                    {
                        ServiceResult sr = ValidateNullUserCriteria(
                            identityMappingRule.Criteria, IdentityCriteriaType.AuthenticatedUser);
                        if (!ServiceResult.IsGood(sr))
                        {
                            return sr;
                        }

                        return ValidateRoleAuthenticatedUserCriteria(roleId);
                    }
                // Criteria types not listed here are refused with Bad.
                default:
                    {
                        return StatusCodes.Bad;
                    }
            }
        }

        /// <summary>
        /// Validates a null user criteria value
        /// </summary>
        /// <param name="nullString">User criteria string validated in mapping role.</param>
        /// <param name="criteriaType">Type of the criteria.</param>
        /// <returns>ServiceResult.Good or error.</returns>
        private ServiceResult ValidateNullUserCriteria(string nullString, IdentityCriteriaType criteriaType)
        {
            if (!string.IsNullOrEmpty(nullString))
            {
                return ServiceResult.Create(StatusCodes.BadInvalidArgument,
                    "{0} received a value different than null or empty",
                    Utils.ToString(criteriaType));
            }
            return ServiceResult.Good;
        }
        #endregion

        #region Private Methods
        private void SessionManager_ImpersonateUser(Session session, ImpersonateEventArgs args)
        {
            // NB: Header security arguments have already been validated.

            UserIdentityToken identityToken = args.NewIdentity;
            if (identityToken == null)
            {
                // Assign default.
                identityToken = new AnonymousIdentityToken();
            }

            // create the default user identity.
            args.Identity = new UserIdentity(identityToken);

            // check for a user name token:
            if (identityToken is UserNameIdentityToken userNameToken)
            {
                // This throws on an empty user name or when ValidateUserPassword returns false.
                // With the default override returning false, every user name login is rejected
                // until a derived class supplies password checking.
                VerifyUserNameIdentity(userNameToken);

                // Check if system configuration identity is valid.
                if (ValidateSystemConfigurationIdentity(userNameToken.UserName, userNameToken.DecryptedPassword))
                {
                    args.Identity = new SystemConfigurationIdentity(new UserIdentity(userNameToken));
                    Utils.Trace(Utils.TraceMasks.Information, "UaServer.ImpersonateUser",
                        string.Format("SystemConfigurationIdentity created, UserName Token Accepted: {0}", args.Identity.DisplayName));
                }
                else
                {
                    args.Identity = new UserIdentity(userNameToken);
                    Utils.Trace(Utils.TraceMasks.Information, "UaServer.ImpersonateUser",
                        string.Format("UserName Token Accepted: {0}", args.Identity.DisplayName));
                }
            }
            // check for x509 user token.
            else if (identityToken is X509IdentityToken x509Token)
            {
                // Validate user certificate. raw data is DER encoded X509 certificate.
                VerifyCertificateIdentity(x509Token.Certificate);

                // create the user identity.
                args.Identity = new UserIdentity(x509Token);

                Utils.Trace(Utils.TraceMasks.Information, "UaServer.ImpersonateUser",
                    string.Format("X509 Token Accepted: {0}", args.Identity.DisplayName));
            }
            // check for issued user token.
            else if (identityToken is IssuedIdentityToken issuedIdentityToken)
            {
                // Validate issued token.
                VerifyIssuedIdentity(issuedIdentityToken);

                // create the user identity.
                args.Identity = new UserIdentity(issuedIdentityToken);

                Utils.Trace(Utils.TraceMasks.Information, "UaServer.ImpersonateUser",
                    string.Format("IssuedIdentity Token Accepted: {0}", args.Identity.DisplayName));
            }

            // Set GrantedRoleIds for user (based on what they are allowed to do).
            args.Identity.GrantedRoleIds = GetGrantedRoleIds(session, args);

            var sb = new StringBuilder();
            sb.AppendFormat("session {0} grantedroleids: ", session.SessionDiagnostics.SessionName);
            foreach (var roleid in args.Identity.GrantedRoleIds)
            {
                sb.Append(roleid + ", ");
            }
            Utils.Trace(Utils.TraceMasks.OperationDetail, "UaServer.ImpersonateUser", sb);
        }

        /// <summary>
        /// Builds GrantedRoleIds for a User Identity based on information in a role state.
        /// </summary>
        private NodeIdCollection GetGrantedRoleIds(Session session, ImpersonateEventArgs impersonateEventArgs)
        {
            NodeState roleSet = ServerInternal.NodeManager.ConfigurationNodeManager.FindNodeInAddressSpace(
                global::Opc.Ua.ObjectIds.Server_ServerCapabilities_RoleSet);

            // get all roles defined on server
            List<IReference> refList = new List<IReference>();
            roleSet.GetReferences(ServerInternal.NodeManager.ConfigurationNodeManager.SystemContext, refList,
                ReferenceTypeIds.HasComponent, false);

            List<ExpandedNodeId> allRoleIds = refList.Select(r => r.TargetId).ToList();

            NodeIdCollection grantedRoles = new NodeIdCollection();

            foreach (ExpandedNodeId expandedNodeId in allRoleIds)
            {
                NodeId roleId = (NodeId)expandedNodeId;
                if (IsRoleIdGranted(roleId, session, impersonateEventArgs))
                {
                    grantedRoles.Add(roleId);
                }
            }
            return grantedRoles;
        }

        /// <summary>
        /// Compare mapped identity information with incoming user credentials.
        /// </summary>
        private bool IsRoleIdGranted(NodeId roleId, Session session, ImpersonateEventArgs impersonateEventArgs)
        {
            // Roles without identity mapping rules are never granted here, and neither are nodes
            // that are not RoleState.
            if (!(ServerInternal.NodeManager.ConfigurationNodeManager.FindNodeInAddressSpace(roleId)
                is RoleState roleState) || roleState.Identities == null ||
                roleState.Identities.Value == null || roleState.Identities.Value.Length == 0)
            {
                // cannot check credentials against wellknown roles.
                return false;
            }

            // handle null Identity in ImpersonateEventArgs
            var identityToken = impersonateEventArgs.Identity;
            if (identityToken == null)
            {
                // In ImpersonateUser the identity has already been set before this runs. This
                // fallback only matters for other callers.
                identityToken = new UserIdentity(impersonateEventArgs.NewIdentity);
            }

            // check token type
            switch (identityToken.TokenType)
            {
                case UserTokenType.Anonymous:
                    {
                        var anonymousRules = FindMappingRuleType(
                            roleState.Identities.Value, IdentityCriteriaType.Anonymous);
                        if (anonymousRules == null || anonymousRules.Length == 0)
                        {
                            // anonymous access not granted for specified role state
                            return false;
                        }
                        break;
                    }
                case UserTokenType.UserName:
                    {
                        var authenticatedUserRules = FindMappingRuleType(
                            roleState.Identities.Value, IdentityCriteriaType.AuthenticatedUser);
                        // An AuthenticatedUser rule grants the role to any user name token.
                        // Without one, a UserName rule whose criteria equals the display name
                        // exactly, with case significant, is required.
                        if (authenticatedUserRules == null || authenticatedUserRules.Length == 0)
                        {
                            var userNameRules = FindMappingRuleType(
                                roleState.Identities.Value,
                                IdentityCriteriaType.UserName);
                            if (userNameRules == null || userNameRules.Length == 0)   // UserName criteria are not specified
                            {
                                // all user names are denied, try match the condition in roles.
                                return false;
                            }
                            // try match to incoming user name
                            if (userNameRules.Where(t => t == t).Where(t => t.Criteria == identityToken.DisplayName).Count() == 0)
                            {
                                // incoming user name is not match in roles expression
                                return false;
                            }
                        }
                        break;
                    }
                case UserTokenType.Certificate:
                    {
                        var x509Token = identityToken.GetIdentityToken() as X509IdentityToken;
                        if (x509Token == null)
                        {
                            return false;
                        }
                        var thumbprintRules = FindMappingRuleType(
                            roleState.Identities.Value, IdentityCriteriaType.Thumbprint);
                        if (thumbprintRules == null || thumbprintRules.Length == 0)
                        {
                            // X509Certificate rules not specified means that all X509 are denied
                            return false;
                        }
                        // check if incoming X509Certificate is matching roles
                        if (thumbprintRules.Where(t => t == t)
                            .Where(t => t.Criteria?.ToLower() == x509Token.Certificate?.Thumbprint?.ToLower())
                            .Count() == 0)
                        {
                            // X509Certificate is not specified in roles conditions
                            return false;
                        }
                        break;
                    }
                // Issued tokens and any other token types are never granted a role here.
                default:
                    {
                        // unknown token type.
                        return false;
                    }
            }

            // if applications is specified then we must check that session come from specified application
            if (roleState.Applications.Value != null && roleState.Applications.Value.Length > 0 &&
                session != null && session.SessionDiagnostics != null &&
                session.SessionDiagnostics.ClientDescription != null)
            {
                // ApplicationsExclude true turns the list into a deny list; false makes it an
                // allow list.
                if (roleState.Applications.Value.Select(a => a)
                    .Where(a => a == session.SessionDiagnostics.ClientDescription.ApplicationUri)
                    .Count() > 0)
                {
                    // session is from specified application so we should deny access if
                    // exclude is true
                    if (roleState.ApplicationsExclude.Value)
                    {
                        return false;
                    }
                }
                // session is from a different application so we should deny access if
                // exclude is false
                else if (!roleState.ApplicationsExclude.Value)
                {
                    return false;
                }
            }

            // if endpoints is specified then we must check if session are connected trough specified endpoint
            if (roleState.Endpoints.Value != null && roleState.Endpoints.Value.Length > 0)
            {
                // we need to know what EndpointDescription the session is using
                var endpointDescription = impersonateEventArgs.EndpointDescription;
                if (endpointDescription == null)
                {
                    // unknown endpoint
                    return false;
                }

                // All four fields must match. For example, an entry for a URL with SignAndEncrypt
                // does not match a session on the same URL using Sign. The matching result
                // combined with EndpointsExclude is final, so the endpoint check has the last
                // word.
                if (roleState.Endpoints.Value.Select(e => e)
                    .Where(e => e.EndpointUrl == endpointDescription.EndpointUrl &&
                        e.SecurityMode == endpointDescription.SecurityMode &&
                        e.SecurityPolicyUri == endpointDescription.SecurityPolicyUri &&
                        e.TransportProfileUri == endpointDescription.TransportProfileUri)
                    .Count() > 0)
                {
                    // same as above for application, incoming session is matching endpoint
                    // specified in role
                    return !roleState.EndpointsExclude.Value;
                }
                // incomig session is not matching endpoint requirements
                return roleState.EndpointsExclude.Value;
            }

            // all conditions are met, Rule is granted!
            return true;
        }

        /// <summary>
        /// Finds the mapping rule type from list of specified rules.
        /// </summary>
        /// <param name="mappingRules">The mapping rules.</param>
        /// <param name="identityCriteriaType">Type of the identity criteria.</param>
        /// <returns>Array of identity rules specified or null if not found.</returns>
        private IdentityMappingRuleType[] FindMappingRuleType(
            IdentityMappingRuleType[] mappingRules, IdentityCriteriaType identityCriteriaType)
        {
            // The result is null only for null input; otherwise it is a possibly empty array, and
            // callers check both cases.
            if (mappingRules == null)
            {
                return null;
            }
            return mappingRules.Select(m => m)
                .Where(m => m.CriteriaType == identityCriteriaType)
                .ToArray();
        }
        /// <summary>
        /// Verifies a identity is valid.
        /// </summary>
        private void VerifyUserNameIdentity(UserNameIdentityToken userNameToken)
        {
            if (string.IsNullOrEmpty(userNameToken.UserName))
            {
                throw ServiceResultException.Create(StatusCodes.BadIdentityTokenInvalid,
                    "Security token is not a valid username token. An empty username is not accepted.");
            }

            if (!ValidateUserPassword(userNameToken.UserName, userNameToken.DecryptedPassword))
            {
                throw ServiceResultException.Create(StatusCodes.BadUserAccessDenied,
                    "Invalid username or password.");
            }
        }

        /// <summary>
        /// Verifies a identity is valid.
        /// </summary>
        private void VerifyCertificateIdentity(X509Certificate2 userCertificate)
        {
            // validate the user certificate
            if (!ValidateUserCertificate(userCertificate))
            {
                throw ServiceResultException.Create(StatusCodes.BadIdentityTokenRejected,
                    "Invalid user certificate.");
            }
        }

        /// <summary>
        /// Verifies that a issued indentity is valid.
        /// </summary>
        private void VerifyIssuedIdentity(IssuedIdentityToken issuedIdentityToken)
        {
            // validate the user token
            if (!ValidateIssuedIdentity(issuedIdentityToken))
            {
                throw ServiceResultException.Create(StatusCodes.BadIdentityTokenRejected,
                    "Invalid user identity token.");
            }
        }

        /// <summary>
        /// Validates the system configuration identity.
        /// </summary>
        protected virtual bool ValidateSystemConfigurationIdentity(string userName, string password)
        {
            return false;
        }

        /// <summary>
        /// Validates the password for a username token.
        /// </summary>
        protected virtual bool ValidateUserPassword(string userName, string password)
        {
            return false;
        }

        /// <summary>
        /// Validates a user identity.
        /// </summary>
        protected virtual bool ValidateUserCertificate(X509Certificate2 userCertificate)
        {
            // validate user certificate with local configured user application trust list.
            try
            {
                if (m_userCertificateValidator != null)
                {
                    // Validation runs against the user issuer and trusted lists set up in
                    // CreateUserIdentityValidators. If no Certificate token policy exists, the
                    // validator is null and every X509 user token is rejected.
                    m_userCertificateValidator.Validate(userCertificate);
                    // Per Part 4: Services 1.04 Specification: If a Client supplies a self-signed and an application instance
                    // certificate as the UserToken then the Server shall reject the request.
                    if (X509Utils.CompareDistinguishedName(userCertificate.Subject, userCertificate.Issuer) &&
                        X509Utils.HasApplicationURN(userCertificate))
                    {
                        throw new ServiceResultException(StatusCodes.BadCertificateUseNotAllowed);
                    }
                    return true;
                }
                else
                {
                    throw new ServiceResultException(StatusCodes.BadServiceUnsupported, "X509 identity settings are invalid");
                }

            }
            catch (Exception e)
            {
                string untrustedText = "UntrustedCertificate";
                string message = "'{0}' is not a trusted user certificate.";
                StatusCode statusCode = StatusCodes.BadIdentityTokenRejected;
                // Every failure other than the self-signed application certificate case, including
                // a missing validator, becomes BadIdentityTokenRejected. The method therefore
                // never returns false; it returns true or throws.
                if (e is ServiceResultException sre && sre.StatusCode == StatusCodes.BadCertificateUseNotAllowed)
                {
                    untrustedText = "InvalidCertificate";
                    message = "'{0}' is an invalid user certificate.";
                    statusCode = StatusCodes.BadIdentityTokenInvalid;
                }

                TranslationInfo info = new TranslationInfo(untrustedText, "en-US",
                    message, userCertificate.Subject);

                // The product URI serves as the namespace of the symbolic id in the returned
                // result.
                throw new ServiceResultException(new ServiceResult(statusCode, info.Key,
                    LoadServerProperties().ProductUri, new LocalizedText(info)));
            }
        }

        /// <summary>
        /// Validates a user token.
        /// </summary>
        protected virtual bool ValidateIssuedIdentity(IssuedIdentityToken issuedIdentityToken)
        {
            return true;
        }
        #endregion

        #region Reverse ConnectionManagement
        /// <summary>
        /// Returns the configured reverse connections
        /// </summary>
        public virtual Dictionary<Uri, ReverseConnectDetails> GetReverseConnections()
        {
            // The shared instance is returned, not a copy. It is the same object the timer
            // callback and the status handler change under this lock.
            lock (m_reverseConnections) { return m_reverseConnections; }
        }

        /// <summary>
        /// Add a configured reverse connection
        /// </summary>
        /// <param name="clientUrl">Target URL for reverse connection</param>
        /// <param name="timeout">Timeout for unresolved reverse connections (0 uses default timeout)</param>
        /// <param name="maxSessionCount">Maximum nr. of sessions (0 is unlimited, 1 means reconnect loop)</param>
        /// <param name="enabled">True is this entry is enabled</param>
        public virtual void AddReverseConnection(
            Uri clientUrl,
            int timeout = 0,
            int maxSessionCount = 0,
            bool enabled = true)
        {
            // A URL that is already present throws, whether it came from the configuration or from
            // an earlier call. A null URL makes the dictionary lookup throw ArgumentNullException.
            if (m_reverseConnections.ContainsKey(clientUrl))
            {
                throw new ArgumentException("Connection for specified clientUrl is already configured", "clientUrl");
            }

            lock (m_reverseConnections)
            {
                // The false argument marks the entry as not coming from the configuration, which
                // keeps it across UpdateReverseConnections.
                m_reverseConnections[clientUrl] = new ReverseConnectDetails(
                    clientUrl, timeout, maxSessionCount, false, enabled);
                Utils.Trace("Reverse Connection added for EndpointUrl: {0}.", clientUrl);
            }
        }

        /// <summary>
        /// Remove a configured reverse connection
        /// </summary>
        /// <param name="clientUrl">Target URL for reverse connection</param>
        public virtual bool RemoveReverseConnection(Uri clientUrl)
        {
            if (clientUrl == null)
            {
                throw new ArgumentNullException("clientUrl");
            }

            lock (m_reverseConnections)
            {
                bool result = m_reverseConnections.Remove(clientUrl);
                if (result)
                {
                    Utils.Trace("Reverse Connection removed for EndpointUrl: {0}.", clientUrl);
                }
                return result;
            }
        }

        /// <summary>
        /// Clear configured reverse connection entries.
        /// </summary>
        private void ClearReverseConnections()
        {
            lock (m_reverseConnections)
            {
                foreach (var reverseConnection in m_reverseConnections.ToList())
                {
                    if (reverseConnection.Value.IsConfigurationEntry)
                    {
                        m_reverseConnections.Remove(reverseConnection.Key);
                    }
                }
            }
        }

        /// <summary>
        /// Update the reverse connection based on the configuration.
        /// </summary>
        private void UpdateReverseConnections(ApplicationConfiguration configuration)
        {
            // Only entries flagged as configuration entries are removed here. Entries added
            // through AddReverseConnection are created with that flag false, so they survive a
            // configuration reload.
            ClearReverseConnections();
            ReverseConnectServerConfiguration reverseConnectConfiguration
                = configuration.ServerConfiguration.ReverseConnect;
            if (reverseConnectConfiguration != null)
            {
                lock (m_reverseConnections)
                {
                    // Zero or negative configured values fall back to the class defaults of 10000,
                    // 30000 and 20000 ms.
                    m_reverseConnectInterval = reverseConnectConfiguration.ConnectInterval > 0
                        ? reverseConnectConfiguration.ConnectInterval
                        : UaServer.DefaultReverseConnectInterval;
                    m_reverseConnectTimeout = reverseConnectConfiguration.ConnectTimeout > 0
                        ? reverseConnectConfiguration.ConnectTimeout
                        : UaServer.DefaultReverseConnectTimeout;
                    m_reverseConnectRejectTimeout = reverseConnectConfiguration.RejectTimeout > 0
                        ? reverseConnectConfiguration.RejectTimeout
                        : UaServer.DefaultReverseConnectRejectTimeout;

                    foreach (var client in reverseConnectConfiguration.Clients)
                    {
                        // A client endpoint URL that cannot be parsed is skipped with no trace.
                        Uri clientUrl = Utils.ParseUri(client.EndpointUrl);
                        if (clientUrl != null)
                        {
                            // When the same URL appears twice, the first entry wins. A manually
                            // added entry with the same URL also wins over the configured one.
                            if (m_reverseConnections.ContainsKey(clientUrl))
                            {
                                Utils.Trace("Warning: ServerConfiguration.ReverseConnect contains duplicate EndpointUrl: {0}.", clientUrl);
                            }
                            else
                            {
                                m_reverseConnections[clientUrl] = new ReverseConnectDetails(
                                    clientUrl, client.Timeout, client.MaxSessionCount, true, client.Enabled);
                                Utils.Trace("Reverse Connection added for EndpointUrl: {0}.", clientUrl);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Trigger reverse connection timer.
        /// </summary>
        private void EnableReverseConnectTimer()
        {
            // The existing timer is disposed first so that at most one timer is ever armed.
            DisposeReverseConnectTimer();
            lock (m_reverseConnections)
            {
                // The due time is the interval and the period is Timeout.Infinite, so the timer
                // fires once per arm and callbacks never overlap. The interval is read at each
                // re-arm, so a value changed by a configuration update applies from the next tick.
                // With the default of 10000 ms, the first attempt comes 10 s after the server
                // starts.
                m_reverseConnectTimer = new Timer(
                    OnCreateReverseConnections, this, (long)m_reverseConnectInterval, Timeout.Infinite);
            }
        }

        /// <summary>
        /// Release timer resources.
        /// </summary>
        private void DisposeReverseConnectTimer()
        {
            lock (m_reverseConnections)
            {
                if (m_reverseConnectTimer != null)
                {
                    Utils.SilentDispose(m_reverseConnectTimer);
                    m_reverseConnectTimer = null;
                }
            }
        }

        /// <summary>
        /// Check if all required reverse connections are connected and trigger connect everything else.
        /// </summary>
        private void OnCreateReverseConnections(object state)
        {
            try
            {
                // The license is checked on every tick. While it fails, no connection is
                // attempted, but the timer keeps re-arming, so reverse connect resumes once the
                // check passes.
                if (!License.IsLicensed(LicenseFeature.Server))
                {
                    // disable reverse connect functionality.
                    if (!m_reverseConnectLicenseLog)
                    {
                        // The flag is never reset, so the expiry message is logged once for the
                        // life of the object.
                        m_reverseConnectLicenseLog = true;
                        Utils.Trace(Utils.TraceMasks.Error, "Calrito.Opc.Ua.Server.UaServer: Reverse Connect feature disabled. Demo Mode expired!");
                    }
                    return;
                }

                lock (m_reverseConnections)
                {
                    foreach (ReverseConnectDetails reverseConnectDetails in m_reverseConnections.Values)
                    {
                        // reset timeout entries
                        if (reverseConnectDetails.LastState == ReverseConnectStatus.Rejected &&
                            reverseConnectDetails.RejectTime + TimeSpan.FromMilliseconds(m_reverseConnectRejectTimeout) < DateTime.UtcNow)
                        {
                            reverseConnectDetails.LastState = ReverseConnectStatus.Closed;
                        }

                        // handle connect
                        if (reverseConnectDetails.Enabled && (reverseConnectDetails.MaxSessionCount != 1
                            || (reverseConnectDetails.MaxSessionCount == 1 && reverseConnectDetails.LastState == ReverseConnectStatus.Closed)))
                        {
                            try
                            {
                                // The state is set before CreateConnection so that a status change
                                // raised during the call sees Connecting. If the call throws, the
                                // entry stays in Error with the exception kept in ServiceResult.
                                reverseConnectDetails.LastState = ReverseConnectStatus.Connecting;
                                CreateConnection(
                                    reverseConnectDetails.ClientUrl,
                                    reverseConnectDetails.Timeout > 0
                                    ? reverseConnectDetails.Timeout
                                    : m_reverseConnectTimeout);
                                Utils.Trace($"Reverse Connection created! [{reverseConnectDetails.LastState}][{reverseConnectDetails.ClientUrl}]");
                            }
                            catch (Exception ex)
                            {
                                reverseConnectDetails.LastState = ReverseConnectStatus.Error;
                                reverseConnectDetails.ServiceResult = new ServiceResult(ex);
                                Utils.Trace($"Create Reverse Connection failed! [{reverseConnectDetails.LastState}][{reverseConnectDetails.ClientUrl}]");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utils.Trace(ex, "OnCreateReverseConnections unexpected error: {0}", ex.Message);
            }
            finally
            {
                // The timer is one-shot, so this re-arm is the only thing that keeps reverse
                // connect running. It sits in finally so that the early return on an unlicensed
                // server and any unexpected exception still schedule the next tick. The current
                // timer is disposed from inside its own callback before the new one is created.
                EnableReverseConnectTimer();
            }
        }

        /// <summary>
        /// Handle changes in the reverse connection status.
        /// </summary>
        protected override void OnConnectionStatusChanged(object sender, ConnectionStatusEventArgs e)
        {
            // The dictionary instance serves as the single lock for all reverse-connect state: the
            // entries, the timer and the interval and timeout fields.
            lock (m_reverseConnections)
            {
                // Lookup is by the Uri key used when the entry was added. A status for a URL that
                // is not in the table is only traced, and it still goes to the base handler.
                if (m_reverseConnections.TryGetValue(e.EndpointUrl, out var status))
                {
                    if (ServiceResult.IsBad(e.ChannelStatus))
                    {
                        status.ServiceResult = e.ChannelStatus;
                        // A BadTcpMessageTypeInvalid channel status is taken to mean that the
                        // client refused the reverse connection. RejectTime is stamped so the
                        // reject timeout can be measured from it.
                        if (e.ChannelStatus.Code == StatusCodes.BadTcpMessageTypeInvalid)
                        {
                            status.LastState = ReverseConnectStatus.Rejected;
                            status.RejectTime = DateTime.UtcNow;
                            Utils.Trace($"Client Rejected Reverse Connection! [{status.LastState}][{e.EndpointUrl}]");
                            // Returning inside the lock skips base.OnConnectionStatusChanged. For
                            // a known entry, only a good channel status reaches the base handler.
                            return;
                        }
                        else
                        {
                            status.LastState = ReverseConnectStatus.Closed;
                            Utils.Trace($"Reverse Connection Error! [{status.LastState}][{e.EndpointUrl}]");
                            return;
                        }
                    }
                    else
                    {
                        // With a good status, the Closed flag decides between Closed and
                        // Connected. Closed is the state that lets a MaxSessionCount 1 entry
                        // reconnect.
                        status.LastState = e.Closed ? ReverseConnectStatus.Closed : ReverseConnectStatus.Connected;
                        Utils.Trace($"New Reverse Connection State! [{status.LastState}][{e.EndpointUrl}]");
                    }
                }
                else
                {
                    Utils.Trace($"Warning: Status changed for unknown reverse connection: [{e.ChannelStatus}][{e.EndpointUrl}]");
                }
            }
            base.OnConnectionStatusChanged(sender, e);
        }
        #endregion

        #region Private Fields
        // toolkit configuration.
        private ServerToolkitConfiguration m_serverToolkitConfiguration;
        // certificate validators.
        private CertificateValidator m_userCertificateValidator;
        // reverse connect data
        private Timer m_reverseConnectTimer;
        private int m_reverseConnectInterval;
        private int m_reverseConnectTimeout;
        private int m_reverseConnectRejectTimeout;
        private bool m_reverseConnectLicenseLog;
        /// <summary>
        /// The instance is created in the constructor and never replaced, which lets it serve as
        /// the reverse-connect lock.
        /// </summary>
        private Dictionary<Uri, ReverseConnectDetails> m_reverseConnections;
        // brute force attack prevention data
        private AccessGuard m_accessGuard;
        #endregion
    }
}
