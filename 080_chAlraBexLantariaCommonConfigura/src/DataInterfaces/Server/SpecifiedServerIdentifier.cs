using System;
using System.Text.RegularExpressions;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Server
{
    [ProtoContract(AsReferenceDefault = true)]
    public class SpecifiedServerIdentifier : ServerIdentifier
    {
        #region Fields

        internal const string PREFIX = "spe";

        [ProtoMember(1)]
        private string _addressOrHostName;

        [ProtoMember(2)]
        private ushort _port;

        #endregion

        #region Properties

        public static readonly PersistedElementDefinition<SpecifiedServerIdentifier> PersistanceDefinition =
            new PersistedElementDefinition<SpecifiedServerIdentifier>(
                nameof(SpecifiedServerIdentifier),
                new PropertyDefinitionCollection<SpecifiedServerIdentifier>
                {
                    new ObjectDefinition<SpecifiedServerIdentifier, string>(
                        nameof(AddressOrHostName),
                        n => n.AddressOrHostName,
                        (n, v) => n._addressOrHostName = v,
                        isMandatory: true),
                    new ObjectDefinition<SpecifiedServerIdentifier, ushort>(
                        nameof(Port),
                        n => n.Port,
                        (n, v) => n._port = v,
                        isMandatory: true),
                },
                createDelegate: () => new SpecifiedServerIdentifier(), baseElement: ServerIdentifier.PersistanceDefinition);

        #endregion

        #region Construction and destruction

        private SpecifiedServerIdentifier() { }

        /// <summary>
        /// Only the host is checked; any ushort port, including 0, is accepted.
        /// </summary>
        public SpecifiedServerIdentifier(string addressOrHostName, ushort port)
        {
            if (string.IsNullOrEmpty(addressOrHostName))
            {
                throw new ArgumentNullException(nameof(addressOrHostName));
            }

            _addressOrHostName = addressOrHostName;
            _port = port;
        }

        #endregion

        #region IDataInterfaceIdentifier

        protected override string StringPrefix =>
            PREFIX;

        /// <summary>
        /// Reads the fields directly, which gives the same text as DisplayedName.
        /// </summary>
        protected override string StringValue =>
            $"{_addressOrHostName}:{_port}";

        public override IElementDefinition ElementDefinition =>
            PersistanceDefinition;

        public override string DisplayedName =>
            $"{AddressOrHostName}:{Port}";

        /// <summary>
        /// For host "srv01" and port 6000 this yields "srv01#6000".
        /// </summary>
        public override string UniqueName =>
            AddressOrHostName + "#" + Port.ToString();

        public string AddressOrHostName =>
            _addressOrHostName;

        public ushort Port =>
            _port;

        #endregion

        /// <summary>
        /// Builds the copy through the public constructor, so the clone passes the same host check.
        /// </summary>
        public override IDataInterfaceIdentifier Clone()
        {
            return new SpecifiedServerIdentifier(AddressOrHostName, Port);
        }

        /// <summary>
        /// Host names compare as exact ordinal strings, so "SRV01" and "srv01" count as different
        /// servers.
        /// </summary>
        public override bool Equals(ServerIdentifier other)
        {
            if (!(other is SpecifiedServerIdentifier server))
            {
                return false;
            }

            return
                _addressOrHostName == server._addressOrHostName &&
                _port == server._port;
        }

        public static SpecifiedServerIdentifier FromString(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException(nameof(value));
            }

            // The host group excludes colons and needs at least one character. Text with more than
            // one colon, such as a bare IPv6 address, therefore fails to match and throws below.
            var match = Regex.Match(value, "^(?<nameand>" + PREFIX + "://(?<hostname>[^:]+)(:(?<port>\\d+))?)$", RegexOptions.ExplicitCapture);
            if (match.Success && match.Groups["hostname"].Success)
            {
                ushort port = 55000;
                if (match.Groups["port"].Success)
                {
                    ushort.TryParse(match.Groups["port"].Value, out port);
                }

                return new SpecifiedServerIdentifier(match.Groups["hostname"].Value, port);
            }
            else
            {
                throw new ArgumentException("Input string value does not have expected format");
            }
        }
    }
}
