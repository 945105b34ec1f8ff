/*
 * Keeps the list of manual reference levels, each tied to a physical quantity. A quantity with no
 * entry in the list counts as using an automatic reference level. Get builds an instance from a
 * serialized string, or a default list for null or empty input. The other methods change the list
 * in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Convert;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Settings
{
    [Serializable]
    [ProtoContract(AsReferenceDefault = true)]
    public class ReferenceLevelsSettings
    {
        /// <summary>
        /// The list is serialized through this field; the public property returns the same list
        /// object, so callers edit it directly.
        /// </summary>
        [ProtoMember(1)]
        private readonly List<ManualReferenceLevel> m_manualReferenceLevels;

        public List<ManualReferenceLevel> ManualReferenceLevels
        {
            get { return m_manualReferenceLevels; }
        }

        public ReferenceLevelsSettings()
        {
            m_manualReferenceLevels = new List<ManualReferenceLevel>();
        }

        public bool GetIsAutoReferenceLevel(PhysicalQuantity physicalQuantity)
        {

            // Example: with the three defaults (acceleration, displacement, velocity), any other
            // quantity returns true, and any of those three returns false.
            return ManualReferenceLevels == null || ManualReferenceLevels.All(l => l.PhysicalQuantity != physicalQuantity);
        }

        public void RemoveReferenceLevel(ManualReferenceLevel manualReferenceLevel)
        {
            // Removing a level that is not in the list does nothing, whereas EditReferenceLevel
            // throws in the same case.
            var indexOf = m_manualReferenceLevels.IndexOf(manualReferenceLevel);
            if (indexOf >= 0 && indexOf < m_manualReferenceLevels.Count)
            {
                m_manualReferenceLevels.RemoveAt(indexOf);
            }

        }

        public void EditReferenceLevel(ManualReferenceLevel manualReferenceLevel, float value)
        {
            var indexOf = m_manualReferenceLevels.IndexOf(manualReferenceLevel);
            if (indexOf >= 0 && indexOf < m_manualReferenceLevels.Count)
            {
                manualReferenceLevel.Value = value;
                return;
            }
            throw new System.Exception("manual reference level not found in list");
        }

        public void RemoveReferenceLevels()
        {
            ManualReferenceLevels?.Clear();
        }

        public static ReferenceLevelsSettings Get(string value)
        {
            // Null or empty input yields the three defaults in the order acceleration,
            // displacement, velocity.
            if (string.IsNullOrEmpty(value))
            {
                var settings = new ReferenceLevelsSettings();
                settings.AddDefaultReferenceLevels();
                return settings;
            }
            return SerializationExtension.DeserializeObject<ReferenceLevelsSettings>(value);
        }

        private void AddDisplacementReferenceLevel()
        {
            m_manualReferenceLevels.Add(ManualReferenceLevel.DefaultDisplacement());
        }
        private void AddVelocityReferenceLevel()
        {
            m_manualReferenceLevels.Add(ManualReferenceLevel.DefaultVelocity());
        }
        private void AddAccelerationReferenceLevel()
        {
            m_manualReferenceLevels.Add(ManualReferenceLevel.DefaultAcceleration());
        }
        private void AddDefaultReferenceLevels() {

            AddAccelerationReferenceLevel();
            AddDisplacementReferenceLevel();
            AddVelocityReferenceLevel();
        }
    }
}
