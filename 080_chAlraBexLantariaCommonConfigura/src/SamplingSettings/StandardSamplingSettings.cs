/*
 * Sampling settings made of a mode, a rate and a bandwidth, with a persistence definition that
 * maps each value to a named element through getter and setter lambdas and rebuilds instances with
 * the private parameterless constructor. Rate is declared here, while mode and bandwidth come from
 * the base class. Equality and hashing use those three values alone.
 */
using System;
using System.Xml.Serialization;

using ProtoBuf;

using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings
{
    [ProtoContract]
    public sealed class StandardSamplingSettings : SamplingSettingsBase, IDefinedObject
    {
        #region Public fields

        /// <summary>
        /// One definition shared by all instances; its lambdas read and write the public
        /// properties, so restored values pass through the normal setters.
        /// </summary>
        public static readonly PersistedElementDefinition<StandardSamplingSettings> PersistanceDefinition =
            new PersistedElementDefinition<StandardSamplingSettings>(
                kXmlElementNames.StandardSamplingSettings,
                new IPropertyDefinition<StandardSamplingSettings>[]
                {
                    new ObjectDefinition<StandardSamplingSettings, SamplingMode>(
                        kXmlElementNames.SamplingMode, samplingSettings => samplingSettings.Mode,
                        (samplingSettings, v) => samplingSettings.Mode = v, true),
                    new ObjectDefinition<StandardSamplingSettings, float>(
                        kXmlElementNames.SamplingRate, samplingSettings => samplingSettings.Rate,
                        (samplingSettings, v) => samplingSettings.Rate = v, true),
                    new ObjectDefinition<StandardSamplingSettings, float>(
                        kXmlElementNames.BandWidth, samplingSettings => samplingSettings.Bandwidth,
                        (samplingSettings, v) => samplingSettings.Bandwidth = v, true)
                },
                () => new StandardSamplingSettings());
        #endregion Public fields

       public StandardSamplingSettings(SamplingMode mode, float rate, float bandwidth)
            : base(mode, bandwidth)
        {
            // Set here because the base constructor takes only the mode and the bandwidth.
            Rate = rate;
        }

        #region Public properties

        public IElementDefinition ElementDefinition
        {
            // Every instance returns the same static definition.
            get { return PersistanceDefinition; }
        }

        [XmlAttribute]
        [ProtoMember(1)]
        public override float Rate { get; set; }

        #endregion Public properties

#pragma warning disable CS8618 // Un champ non-nullable doit contenir une valeur non-null lors de la fermeture du constructeur. Envisagez d’ajouter le modificateur « required » ou de déclarer le champ comme nullable.
        /// <summary>
        /// Leaves every value at its default; the persistence definition's factory uses it to
        /// create instances before the setters fill them.
        /// </summary>
        private StandardSamplingSettings()
#pragma warning restore CS8618 // Un champ non-nullable doit contenir une valeur non-null lors de la fermeture du constructeur. Envisagez d’ajouter le modificateur « required » ou de déclarer le champ comme nullable.
        {
        }

        #region Public methods

        public override int GetHashCode()
        {
            // Multiply-and-XOR over the same three values that Equals compares; Mode 1, for
            // example, starts from 397 before the rate and bandwidth hashes are mixed in.
            return ((((int) Mode*397) ^ Rate.GetHashCode())*397) ^ Bandwidth.GetHashCode();
        }

        public override bool Equals(ISamplingSettings other)
        {
            // Accepts any ISamplingSettings implementation, not only this class; float.Equals
            // treats two NaN values as equal, unlike ==.
            return (other != null) && (Mode == other.Mode) && Rate.Equals(other.Rate)
                   && Bandwidth.Equals(other.Bandwidth);
        }

        public override bool Equals(object? obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // This calls this class's Equals(ISamplingSettings), so mode, rate and bandwidth are
            // all compared.
            return (obj is ISamplingSettings) && Equals((ISamplingSettings) obj);
        }
        #endregion Public methods
    }
}
