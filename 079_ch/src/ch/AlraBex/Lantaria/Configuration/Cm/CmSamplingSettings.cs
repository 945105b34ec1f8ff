/*
 * Holds one set of sampling settings: mode, bandwidth and rate. The same values can be stored
 * three ways: through a named persistence definition, through protobuf (rate is member 1), and as
 * an XML attribute. Mode and bandwidth go through the base constructor; the copy constructor reads
 * all three values from any ISamplingSettings. Two settings count as equal when the modes match
 * and both floats are almost equal.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ProtoBuf;
using System.Xml.Serialization;

namespace ch.AlraBex.Lantaria.Configuration.Cm
{
    [ProtoContract]
    public sealed class CmSamplingSettings : SamplingSettingsBase, IDefinedObject
    {
        /// <summary>
        /// Each entry ties a stored name to a getter and a setter. The factory builds an empty
        /// instance through the private constructor, and the setters then fill in Mode, Rate and
        /// Bandwidth.
        /// </summary>
        public static readonly PersistedElementDefinition<CmSamplingSettings> PersistanceDefinition = new PersistedElementDefinition<CmSamplingSettings>
        (
            "CmSamplingSettings",
            new ObjectDefinition<CmSamplingSettings, SamplingMode>("Mode", n => n.Mode, (n, v) => n.Mode = v),
            new ObjectDefinition<CmSamplingSettings, float>("Rate", n => n.Rate, (n, v) => n.Rate = v),
            new ObjectDefinition<CmSamplingSettings, float>("Bandwidth", n => n.Bandwidth, (n, v) => n.Bandwidth = v),
            () => new CmSamplingSettings()
        );

        public IElementDefinition ElementDefinition
        {
            get
            {
                return PersistanceDefinition;
            }
        }

        [XmlAttribute]
        [ProtoMember(1)]
        public override float Rate { get; set; }

        /// <summary>
        /// Used by the persistence factory above, which needs an instance before any value is set.
        /// </summary>
        private CmSamplingSettings()
        {
        }

        public CmSamplingSettings(SamplingMode mode, float bandwidth, float rate)
           : base(mode, bandwidth)
        {
            this.Rate = rate;
        }


        /// <summary>
        /// Copies field by field, so the new instance does not keep a reference to the source.
        /// </summary>
        public CmSamplingSettings(ISamplingSettings refSamplingSettings)
            : this(refSamplingSettings.Mode, refSamplingSettings.Bandwidth, refSamplingSettings.Rate)
        {
        }

        /// <summary>
        /// Float fields use AlmostEquals rather than ==, so values that differ only by rounding
        /// still count as equal; a null argument gives false.
        /// </summary>
        public override bool Equals(ISamplingSettings other)
        {
            return other != null
                   && Mode == other.Mode
                   && Bandwidth.AlmostEquals(other.Bandwidth)
                   && Rate.AlmostEquals(other.Rate);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ISamplingSettings);
        }
        /// <summary>
        /// Combines the hashes of the three fields with XOR.
        /// </summary>
        public override int GetHashCode()
        {
            return Mode.GetHashCode() ^ Bandwidth.GetHashCode() ^ Rate.GetHashCode();
        }
    }
}
