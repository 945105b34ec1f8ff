/*
 * Holds sampling settings for one device type as a mode plus a bandwidth, with the sample rate
 * always derived as bandwidth times 2.56. A static persistence definition reads and writes Mode
 * and Bandwidth through getter/setter pairs and creates empty instances when loading. Static
 * helpers build settings from a points-per-rotation count or a frequency, and snap a low-pass
 * cutoff to 20000 divided by a power of two.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    [ProtoContract]
    public class Mpc4g2SamplingSettings : SamplingSettingsBase, IDefinedObject, IDefinitionCapableObject
    {
        /// <summary>
        /// Only Mode and Bandwidth are persisted; Rate is never stored because it is recomputed
        /// from Bandwidth.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2SamplingSettings> PersistanceDefinition
       = new PersistedElementDefinition<Mpc4g2SamplingSettings>("Mpc4g2SamplingSettings", new IPropertyDefinition<Mpc4g2SamplingSettings>[]
           {
               new ObjectDefinition<Mpc4g2SamplingSettings, SamplingMode>(nameof(Mode), x => x.Mode, (x, mode) => x.Mode = mode),
               new ObjectDefinition<Mpc4g2SamplingSettings, float>(nameof(Bandwidth), x => x.Bandwidth, (x, bandwidth) => x.Bandwidth = bandwidth)
           }, id => new Mpc4g2SamplingSettings(), null);

        public IElementDefinition ElementDefinition { get { return PersistanceDefinition; } }

        /// <summary>
        /// Setting Rate actually stores Bandwidth, e.g. a Rate of 2560 gives a Bandwidth of 1000.
        /// </summary>
        public override float Rate { get { return Bandwidth * 2.56f; } set { Bandwidth = value / 2.56f; } }

        public static readonly IEnumerable<float> ORDER_TRACKED_AVAILABLE_POINTS_PER_ROTATION_VALUES = new float[] { 12, 16, 24, 32, 48, 64, 96, 128, 192, 256, 384, 512, 768, 1024, 1536, 2048 };

        public Mpc4g2SamplingSettings(SamplingMode mode, float bandwidth) : base(mode, bandwidth)
        {
        }        

        public Mpc4g2SamplingSettings() : base()
        {
        }

        public override bool Equals(ISamplingSettings other)
        {
            // Bandwidth and Rate are compared through AlmostEquals rather than exact float
            // equality.
            return other != null && Mode == other.Mode && Bandwidth.AlmostEquals(other.Bandwidth) && Rate.AlmostEquals(other.Rate);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ISamplingSettings);
        }

        public override int GetHashCode()
        {
            return Mode.GetHashCode() ^ Bandwidth.GetHashCode();
        }

        public static Mpc4g2SamplingSettings GetSamplingSettings(int pointsCountPerRotation, float frequency)
        {
            // Zero selects fixed-frequency mode; any other count selects order tracking, divided
            // by 2.56 so that Rate equals the point count, e.g. 256 points gives bandwidth 100 and
            // Rate 256.
            if (pointsCountPerRotation == 0)
            {
                return new Mpc4g2SamplingSettings(SamplingMode.FixedFrequency, frequency / 2.56f);
            }
            
            return new Mpc4g2SamplingSettings(SamplingMode.OrderTracked, pointsCountPerRotation / 2.56f);
            
        }   

        public static float GetBandwidthFromLowPassCutOffFrequency(float cutOffFrequencyHz)
        {
            float maxBandwidth = 20000f; 
            // Cutoff 3000 gives 20000/3000 ≈ 6.67, log2 ≈ 2.74, floor 2, decimation 4, result
            // 5000.
            double bwPower2 = Math.Floor(Math.Log(maxBandwidth / cutOffFrequencyHz, 2));
            double bwDecimation = Math.Pow(2, bwPower2);
            return (float)(maxBandwidth / bwDecimation);
        }
    }
}
