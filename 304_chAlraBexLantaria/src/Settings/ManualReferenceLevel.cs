/*
 * Describes a reference level as a physical quantity, a unit and a float value. The quantity and
 * unit are stored as Guids, so only their ids are serialized. The Unit and PhysicalQuantity
 * properties resolve those ids on each read and store only the Id on write. Create picks a preset
 * for acceleration, displacement or velocity. For any other quantity it uses the default unit from
 * the currently selected physical quantity preferences, with a value of 1.
 */
using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Settings
{
    /// <summary>
    /// AsReferenceDefault makes protobuf-net track instances by reference, so one object shared
    /// within a graph is written once and restored as one shared object.
    /// </summary>
    [ProtoContract(AsReferenceDefault = true)]
    public class ManualReferenceLevel
    {
        [ProtoMember(1)]
        public Guid PhysicalQuantityId { get; set; }

        [ProtoMember(2)]
        public Guid UnitId { get; set; }

        [ProtoMember(3)]
        public float Value { get; set; }

        [XmlIgnore]
        public Unit Unit
        {
            // Looked up through Unit.Get on every access; nothing beyond UnitId is kept, and the
            // setter stores only the Id.
            get => Unit.Get(UnitId);
            set => UnitId = value.Id;
        }

        [XmlIgnore]
        public PhysicalQuantity PhysicalQuantity
        {
            get => PhysicalQuantity.Get(PhysicalQuantityId);
            set => PhysicalQuantityId = value.Id;
        }

        /// <summary>
        /// 10e-6f equals 1e-5, whereas the velocity and acceleration presets use 1e-6.
        /// </summary>
        public static ManualReferenceLevel DefaultDisplacement() =>
            new ManualReferenceLevel()
            {
                PhysicalQuantity = SystemUnitsProvider.PhysicalQuantities.Displacement,
                Unit = SystemUnitsProvider.Units.Micrometer,
                Value = 10e-6f
            };
        public static ManualReferenceLevel DefaultVelocity() =>
            new ManualReferenceLevel()
            {
                PhysicalQuantity = SystemUnitsProvider.PhysicalQuantities.Velocity,
                Unit = SystemUnitsProvider.Units.MillimeterPerSecond,
                Value = 1e-6f
            };
        public static ManualReferenceLevel DefaultAcceleration() =>
            new ManualReferenceLevel()
            {
                PhysicalQuantity = SystemUnitsProvider.PhysicalQuantities.Acceleration,
                Unit = SystemUnitsProvider.Units.MeterPerSecondSquared,
                Value = 1e-6f
            };

        /// <summary>
        /// Quantities are matched with == against the SystemUnitsProvider instances, in the order
        /// acceleration, displacement, velocity.
        /// </summary>
        public static ManualReferenceLevel Create(PhysicalQuantity physicalQuantity)
        {
            if (physicalQuantity == SystemUnitsProvider.PhysicalQuantities.Acceleration)
            {
                return DefaultAcceleration();
            }
            if (physicalQuantity == SystemUnitsProvider.PhysicalQuantities.Displacement)
            {
                return DefaultDisplacement();
            }
            if (physicalQuantity == SystemUnitsProvider.PhysicalQuantities.Velocity)
            {
                return DefaultVelocity();
            }
            else
            {
                // The selected set is read on each call, so the unit follows whichever preferences
                // set is selected at that moment.
                var ppSet = LantariaPhysicalQuantityPreferencesSettings.Instance.SelectedPreferencesSet;
                PhysicalQuantityPreferences pp = ppSet[physicalQuantity];
                return new ManualReferenceLevel()
                {
                    PhysicalQuantity = physicalQuantity,
                    Unit = pp.DefaultUnit,
                    Value = 1.0f
                };
            }
        }
    }
}
