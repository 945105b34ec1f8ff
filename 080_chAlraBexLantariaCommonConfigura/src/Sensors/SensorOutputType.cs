/*
 * Names the kinds of output a sensor can deliver. There are four predefined instances, each with a
 * fixed Guid and a localized name and description. Equality and hashing use only the Id, so two
 * instances with the same Id are interchangeable. GetOutputType turns a Guid into the matching
 * predefined instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Localization.Packages.Common;

namespace ch.AlraBex.Lantaria.Common.Configuration.Sensors
{
    public class SensorOutputType : IEquatable<SensorOutputType>
    {
        public Guid Id { get; }
        public string Name { get; }
        public string Description { get; }

        /// <summary>
        /// Leaves Id at Guid.Empty and Name and Description null. An instance built this way never
        /// matches any entry in the lookup list.
        /// </summary>
        public SensorOutputType()
        {
        }

        public SensorOutputType(Guid id, string name, string description)
        {
            Id = id;
            Name = name;
            Description = description;
        }

        /// <summary>
        /// Only Id is compared, so instances with the same Id but different texts are equal.
        /// </summary>
        public bool Equals(SensorOutputType other)
        {
            if (other is null)
                return false;

            if (!ReferenceEquals(this, other))
                return Id.Equals(other.Id);
            return true;
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            // Requires the exact runtime type before comparing Ids.
            return obj.GetType() == GetType() && Equals((SensorOutputType)obj);
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        /// <summary>
        /// Goes through static object.Equals, which handles null on either side before calling the
        /// virtual Equals. So two null operands compare equal.
        /// </summary>
        public static bool operator ==(SensorOutputType left, SensorOutputType right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(SensorOutputType left, SensorOutputType right)
        {
            return !Equals(left, right);
        }

        /// <summary>
        /// A null id returns null. A known id returns its predefined instance. An id that no entry
        /// matches makes Single throw InvalidOperationException.
        /// </summary>
        public static SensorOutputType GetOutputType(Guid? id)
        {
            if (id.HasValue)
                return _sensorOutputTypes.Single(o => o.Id.Equals(id));
            return null;
        }


        /// <summary>
        /// GetOutputType matches on this fixed Guid, so changing it breaks lookups of that type.
        /// </summary>
        public static SensorOutputType QuasiStaticDc { get; } = new SensorOutputType(new Guid("c69cce0e-ed75-4f76-be01-035b2d0e7660"), SensorChains.QuasiStaticDcSensorOutputType_Name, SensorChains.QuasiStaticDcSensorOutputType_Description);
        public static SensorOutputType Ac { get; } = new SensorOutputType(new Guid("b09f037c-f956-43cd-9b1a-179275f5454d"), SensorChains.AcSensorOutputType_Name, SensorChains.AcSensorOutputType_Description);
        public static SensorOutputType DynamicAc { get; } = new SensorOutputType(new Guid("53b76710-f3da-4186-a723-55dbb1b17d25"), SensorChains.DynamicAcSensorOutputType_Name, SensorChains.DynamicAcSensorOutputType_Description);
        public static SensorOutputType Pulses { get; } = new SensorOutputType(new Guid("867f350e-e3dc-4bbd-8e7a-56b879040313"), SensorChains.PulsesSensorOutputType_Name, SensorChains.PulsesSensorOutputType_Description);

        /// <summary>
        /// The lookup list for GetOutputType. Only these four instances can be found, so any
        /// instance made through a constructor can never be returned.
        /// </summary>
        private static readonly List<SensorOutputType> _sensorOutputTypes = new List<SensorOutputType>
                                                                            {
                                                                                QuasiStaticDc,
                                                                                Ac,
                                                                                DynamicAc,
                                                                                Pulses,
                                                                            };
    }
}
