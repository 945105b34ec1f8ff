using System;
using System.Text.RegularExpressions;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Server
{
    [ProtoContract(AsReferenceDefault = true)]
    public class DiscoveredServerIdentifier : ServerIdentifier
    {
        #region Fields

        internal const string PREFIX = "dis";
        /// <summary>
        /// Placeholder that FromStringValue replaces inside the install number with the value from
        /// LantariaEnvironment.Instance.GetInstallGuid().
        /// </summary>
        internal const string LOCAL_SPECIAL_TOKEN = "{LOCALHOST_INSTALL_NUMBER}";

        [ProtoMember(1)]
        private string _instanceName;

        [ProtoMember(2)]
        private string _installNumber;

        #endregion

        #region Properties

        public static readonly PersistedElementDefinition<DiscoveredServerIdentifier> PersistanceDefinition =
            new PersistedElementDefinition<DiscoveredServerIdentifier>(
                nameof(DiscoveredServerIdentifier),
                new PropertyDefinitionCollection<DiscoveredServerIdentifier>
                {
                    new ObjectDefinition<DiscoveredServerIdentifier, string>(
                        nameof(InstanceName),
                        n => n.InstanceName,
                        (n, v) => n._instanceName = v,
                        isMandatory: true),
                    new ObjectDefinition<DiscoveredServerIdentifier, string>(
                        nameof(InstallNumber),
                        n => n.InstallNumber,
                        (n, v) => n.InstallNumber = v,
                        isMandatory: true),
                },
                createDelegate: () => new DiscoveredServerIdentifier(), baseElement: ServerIdentifier.PersistanceDefinition);

        #endregion

        #region Construction and destruction

        /// <summary>
        /// Used by the persistence createDelegate, which fills the fields afterwards.
        /// </summary>
        private DiscoveredServerIdentifier() { }

        public DiscoveredServerIdentifier(string installNumber, string instanceName)
        {
            if (string.IsNullOrEmpty(installNumber))
            {
                throw new ArgumentNullException(nameof(installNumber));
            }

            if (string.IsNullOrEmpty(instanceName))
            {
                throw new ArgumentNullException(nameof(instanceName));
            }

            InstallNumber = installNumber;
            _instanceName = instanceName;
        }

        #endregion

        #region IDataInterfaceIdentifier

        protected override string StringPrefix =>
            PREFIX;

        protected override string StringValue =>
            InstallNumber + "/" + InstanceName;

        public override IElementDefinition ElementDefinition =>
            PersistanceDefinition;

        public string InstanceName =>
            _instanceName;

        public override string DisplayedName =>
            InstanceName;

        /// <summary>
        /// For install "A1" and instance "Main" this gives "Main#A1", the reverse order of
        /// StringValue's "A1/Main".
        /// </summary>
        public override string UniqueName =>
            InstanceName + "#" + InstallNumber;

        public string InstallNumber
        {
            get => _installNumber;
            private set => _installNumber = value;
        }

        #endregion

        public override IDataInterfaceIdentifier Clone() =>
            new DiscoveredServerIdentifier(InstallNumber, InstanceName);

        /// <summary>
        /// Both fields are compared with ordinal string equality; an identifier of any other
        /// ServerIdentifier type is never equal.
        /// </summary>
        public override bool Equals(ServerIdentifier other) =>
            other is DiscoveredServerIdentifier server &&
            InstanceName == server.InstanceName &&
            InstallNumber == server.InstallNumber;

        public static DiscoveredServerIdentifier FromString(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException(nameof(value));
            }

            var match = Regex.Match(value, "^" + PREFIX + "://(?<value>.*)$", RegexOptions.ExplicitCapture);
            if (match.Success && match.Groups[nameof(value)].Success)
            {
                return FromStringValue(match.Groups[nameof(value)].Value);
            }
            else
            {
                throw new ArgumentException("Input string value does not have expected format");
            }
        }

        internal static DiscoveredServerIdentifier FromStringValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException(nameof(value));
            }

            // Exactly one slash is required: "A1/Main" works, while "A1/Main/x" or text with no
            // slash throws. An empty side such as "/Main" passes here, but the constructor then
            // throws ArgumentNullException.
            var splittedParts = value.Split('/');
            if (splittedParts.Length == 2)
            {
                // Substitution runs on the install part only and before construction, so the
                // stored value holds the resolved number rather than the placeholder.
                splittedParts[0] = splittedParts[0].Replace(LOCAL_SPECIAL_TOKEN, LantariaEnvironment.Instance.GetInstallGuid());
                return new DiscoveredServerIdentifier(splittedParts[0], splittedParts[1]);
            }
            else
            {
                throw new ArgumentException("Input string value does not have expected format");
            }
        }
    }
}
