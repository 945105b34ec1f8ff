/*
 * Base for connector configurations. It supplies one shared persisted element definition, a null
 * XML schema and object equality. Each subclass provides its name, location, node type, local
 * device, its own XML reading and writing, typed equality and hash code. Equals(object) screens
 * out null, identical references and differing runtime types before handing over to the typed
 * Equals, so a subclass only compares against its own exact type.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices
{
    [ProtoContract(AsReferenceDefault = true)]
    public abstract class ConnectorConfigurationBase : IConnectorConfiguration
    {
        #region Properties

        /// <summary>
        /// Returned by ElementDefinition unless a subclass overrides it; it names the element and
        /// declares no properties.
        /// </summary>
        public static readonly PersistedElementDefinition<IConnectorConfiguration> PersistanceDefinition =
            new PersistedElementDefinition<IConnectorConfiguration>(
                "ConnectorConfiguration",
                new PropertyDefinitionCollection<IConnectorConfiguration>());

        #endregion

        #region IConnectorConfiguration

        public abstract string Name { get; }

        public abstract string ResolvedLocation { get; }

        public abstract ConfigurationNodeType SupportedConfigurationNodeType { get; }

        public abstract IConnectableDevice LocalDevice { get; }


        public abstract void ReadXml(XmlReader reader);

        public abstract void WriteXml(XmlWriter writer);

        #endregion

        #region IElement

        public virtual IElementDefinition ElementDefinition =>
            PersistanceDefinition;

        #endregion

        #region IXmlSerializable

        public XmlSchema GetSchema() =>
            null;

        #endregion

        #region IEquatable

        public abstract bool Equals(IConnectorConfiguration other);

        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            if (obj.GetType() != GetType())
            {
                return false;
            }
            return Equals((IConnectorConfiguration)obj);
        }

        /// <summary>
        /// Kept abstract so each subclass must supply a hash that agrees with its typed Equals.
        /// </summary>
        public abstract override int GetHashCode();

        #endregion
    }
}
