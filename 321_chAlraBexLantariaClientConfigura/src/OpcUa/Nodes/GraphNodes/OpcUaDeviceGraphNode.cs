/*
 * Exposes an OpcUaDevice to the configurator's graph as named, bindable properties. Each property
 * is a GenericProperty built from a getter and a setter lambda over the wrapped device. It is
 * registered under a string key taken with nameof, so the key always matches the model member's
 * name. Authentication fields are reached through the device's Authentication object only when it
 * has the matching type, so the user and certificate properties can both be registered on one
 * node. A dependency also ties the node's Name to its parent's name.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.OpcUa;

namespace ch.AlraBex.Lantaria.Client.Configurator.OpcUa.Nodes.GraphNodes
{
    class OpcUaDeviceGraphNode : ConfigurationNodeGraphNode<OpcUaDevice>
    {
        /// <summary>
        /// Keys are the bare member names that nameof produces; the declaring type is not part of
        /// the string. For example, USER_NAME is "UserName" and CERTIFICATE_FILE is
        /// "CertificateFile".
        /// </summary>
        public const string IS_DISABLED = nameof(ConfigurationNodeBase.IsDisabled);
        public const string OPC_UA_SERVER_URL = nameof(ch.AlraBex.Lantaria.Configuration.OpcUa.OpcUaDevice.OpcUaServerUrl);
        public const string SECURITY_POLICY = nameof(ch.AlraBex.Lantaria.Configuration.OpcUa.OpcUaDevice.SecurityPolicy);
        public const string MESSAGE_SECURITY_MODE = nameof(ch.AlraBex.Lantaria.Configuration.OpcUa.OpcUaDevice.MessageSecurityMode);
        public const string USER_NAME = nameof(OpcUaUserAuthentication .UserName);
        public const string PASSWORD = nameof(OpcUaUserAuthentication.Password);
        public const string CERTIFICATE_FILE = nameof(OpcUaCertificateAuthentication.CertificateFile);
        public const string CERTIFICATE_PASSWORD = nameof(OpcUaCertificateAuthentication.CertificatePassword);

        #region Constructor

        public OpcUaDeviceGraphNode(OpcUaDevice opcUaDevice) : base(opcUaDevice)
        {
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Base registrations run first, and the device-specific properties are added after them.
        /// Each RegisterProperty call pairs a key with a getter and a setter that act on the
        /// wrapped device.
        /// </summary>
        protected override void RegisterProperties()
        {
            base.RegisterProperties();

            RegisterProperty(new GenericProperty<OpcUaDevice, bool>(this, IS_DISABLED,
                d => d.IsDisabled,
                (d, v) => d.IsDisabled = v));

            RegisterProperty(new GenericProperty<OpcUaDevice, string>(this, OPC_UA_SERVER_URL,
                d => d.OpcUaServerUrl,
                (d, v) => d.OpcUaServerUrl = v));
                
            RegisterProperty(new GenericProperty<OpcUaDevice, OpcUaSecurityPolicy>(this, SECURITY_POLICY,
                d => d.SecurityPolicy,
                (d, v) => d.SecurityPolicy = v));
                
            RegisterProperty(new GenericProperty<OpcUaDevice, OpcUaMessageSecurityMode>(this, MESSAGE_SECURITY_MODE,
                d => d.MessageSecurityMode,
                (d, v) => d.MessageSecurityMode = v));

            // When Authentication is not an OpcUaUserAuthentication, the getter yields null and
            // the setter does nothing. This includes a null Authentication and a certificate
            // authentication. A value written here is then dropped; no user authentication is
            // created.
            RegisterProperty(new GenericProperty<OpcUaDevice, string>(this, USER_NAME,
                d => (d.Authentication as OpcUaUserAuthentication)?.UserName,
                (d, v) =>
                {
                    if (d.Authentication is OpcUaUserAuthentication user) user.UserName = v;
                }));

            RegisterProperty(new GenericProperty<OpcUaDevice, string>(this, PASSWORD,
                d => (d.Authentication as OpcUaUserAuthentication)?.Password,
                (d, v) =>
                {
                    if (d.Authentication is OpcUaUserAuthentication user) user.Password = v;
                }));

            // Certificate properties follow the same pattern. Reads give null and writes are
            // ignored unless Authentication is an OpcUaCertificateAuthentication.
            RegisterProperty(new GenericProperty<OpcUaDevice, string>(this, CERTIFICATE_FILE,
                d => (d.Authentication as OpcUaCertificateAuthentication)?.CertificateFile,
                (d, v) =>
                {
                    if (d.Authentication is OpcUaCertificateAuthentication cert) cert.CertificateFile = v;
                }));

            RegisterProperty(new GenericProperty<OpcUaDevice, string>(this, CERTIFICATE_PASSWORD,
                d => (d.Authentication as OpcUaCertificateAuthentication)?.CertificatePassword,
                (d, v) =>
                {
                    if (d.Authentication is OpcUaCertificateAuthentication cert) cert.CertificatePassword = v;
                }));
        }

        protected override void RegisterDependencies()
        {
            base.RegisterDependencies();

            // Pairs this node's Name key with the path "Parent.Name", declaring Name as depending
            // on the parent node's name.
            RegisterDependency(nameof(ConfigurationNodeBase.Name), "Parent.Name");
        }

        #endregion
    }
}
