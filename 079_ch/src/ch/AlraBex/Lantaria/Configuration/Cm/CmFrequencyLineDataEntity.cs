/*
 * Abstract configuration entity for frequency-line data, which takes its frequency-related values
 * from its Extraction. It reports DataType.FrequencyLine and registers a persisted element that
 * adds no properties of its own to the CmStaticDataEntity definition. It implements three
 * IFrequencyLineDataEntity members explicitly: the frequency quantity and the maximum and minimum
 * full display values. The frequency scalar component reads these members through that interface.
 * Every value is null-propagating, so an entity without an Extraction yields null rather than
 * throwing.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Cm
{
    public abstract class CmFrequencyLineDataEntity : CmStaticDataEntity, IFrequencyLineDataEntity
    {
        #region Fields & Consts

        /// <summary>
        /// Assigned once in the static constructor and returned by ElementDefinition for every
        /// instance.
        /// </summary>
        public static readonly PersistedElementDefinition<CmFrequencyLineDataEntity> PersistanceDefinition;

        #endregion

        #region Properties

        public override IElementDefinition ElementDefinition
        {
            get
            {
                return PersistanceDefinition;
            }
        }

        /// <summary>
        /// The quantity is derived from the unit group of the band's ends, and BandStart wins over
        /// BandStop. For example, with BandStart null and BandStop in the TrackedFrequency group,
        /// the result is the TrackedFrequency quantity.
        /// </summary>
        PhysicalQuantity IFrequencyLineDataEntity.FrequencyPhysicalQuantity
        {
            get
            {
                if (Extraction?.Band != null)
                {
                    UnitsGroup bandUnitsGroup = null;

                    if (Extraction.Band.BandStart != null)
                    {
                        bandUnitsGroup = Extraction.Band.BandStart.Unit.UnitsGroup;
                    }
                    else if (Extraction.Band.BandStop != null)
                    {
                        bandUnitsGroup = Extraction.Band.BandStop.Unit.UnitsGroup;
                    }

                    // An end exists but its group is checked against only two system groups. Any
                    // other group, such as a time unit, falls through to null.
                    if (bandUnitsGroup != null)
                    {
                        if (bandUnitsGroup.Equals(SystemUnitsProvider.UnitsGroups.Frequency))
                            return SystemUnitsProvider.PhysicalQuantities.Frequency;

                        if (bandUnitsGroup.Equals(SystemUnitsProvider.UnitsGroups.TrackedFrequency))
                            return SystemUnitsProvider.PhysicalQuantities.TrackedFrequency;
                    }
                }

                // Null covers a missing Extraction, a missing band, a band with neither end set,
                // or a group that is not a frequency group.
                return null;
            }
        }

        /// <summary>
        /// Unlike the explicit frequency quantity, this is passed straight from the Extraction and
        /// is null when no Extraction is set.
        /// </summary>
        public override PhysicalQuantity PhysicalQuantity
        {
            get
            {
                return Extraction?.PhysicalQuantity;
            }
        }

        /// <summary>
        /// Explicit implementation, so it is only reachable through an IFrequencyLineDataEntity
        /// reference. The frequency scalar component uses it as its maximum display value.
        /// </summary>
        PhysicalValue IFrequencyLineDataEntity.FrequencyMaxFullDisplayValue
        {
            get
            {
                return Extraction?.FrequencyMaxFullDisplayValue;
            }
        }

        PhysicalValue IFrequencyLineDataEntity.FrequencyMinFullDisplayValue
        {
            get
            {
                return Extraction?.FrequencyMinFullDisplayValue;
            }
        }

        public override DataType DataType
        {
            get
            {
                return DataType.FrequencyLine;
            }
        }

        #endregion

        #region Constructors

        protected CmFrequencyLineDataEntity()
        {
        }

        protected CmFrequencyLineDataEntity(Guid id) : base(id)
        {
        }

        #endregion

        #region Static constructor

        static CmFrequencyLineDataEntity()
        {
            // Registers the element name "CmFrequencyLine" with an empty property list and
            // CmStaticDataEntity's definition as parent. No creation delegate is passed because
            // the class is abstract.
            PersistanceDefinition = new PersistedElementDefinition<CmFrequencyLineDataEntity>("CmFrequencyLine", new IPropertyDefinition<CmFrequencyLineDataEntity>[] { }, CmStaticDataEntity.PersistanceDefinition, null);
        }
        #endregion
    }
}
