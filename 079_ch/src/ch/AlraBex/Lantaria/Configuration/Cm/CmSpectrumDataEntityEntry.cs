/*
 * Wraps one spectrum data entity reference together with a disabled flag and a user id.
 * Persistence covers only those three properties. The Guid Id is assigned afresh by the
 * constructor and is not part of the persisted definition. Equality and hashing depend only on the
 * referenced spectrum entity, so two entries that point at the same spectrum compare equal
 * whatever their flags or ids.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Cm
{
    public sealed class CmSpectrumDataEntityEntry : ConfigurationNodeChild, ICloneable, IEquatable<CmSpectrumDataEntityEntry>, IDefinedObject, IDefinitionCapableObject
    {
        /// <summary>
        /// The factory ignores its id argument, so every loaded entry gets a new Guid from the
        /// constructor.
        /// </summary>
        public static readonly PersistedElementDefinition<CmSpectrumDataEntityEntry> PersistanceDefinition =
            new PersistedElementDefinition<
                CmSpectrumDataEntityEntry>(
                "CmSpectrumDataEntityEntry",
                new ObjectDefinition<CmSpectrumDataEntityEntry,
                    ISpectrumDataEntity>(
                    "SpectrumDataEntity",
                    n => n.SpectrumDataEntity,
                    (n, v) => n.SpectrumDataEntity = v,
                    false),
                new ObjectDefinition<CmSpectrumDataEntityEntry, bool>(
                    "IsDisabled",
                    n => n.IsDisabled,
                    (n, v) => n.IsDisabled = v,
                    true),
                new ObjectDefinition<CmSpectrumDataEntityEntry, int>(
                    "UserId", 
                    n => n.UserId,
                    (n, v) => n.UserId =v,
                    true),
                id => new CmSpectrumDataEntityEntry(),
                null, null);

        private Guid m_id;

        private CmProcessingBlock m_owner;

        /// <summary>
        /// The key pairs the Id with the parent's revision. The setter copies only the Id, and it
        /// ignores null.
        /// </summary>
        private GuidKey Key
        {
            get { return new GuidKey(Id, Revision); }
            set
            {
                if (value != null)
                {
                    Id = value.Id;
                }
            }
        }

        internal Guid Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        internal int Revision
        {
            get
            {
                // Returns -1 when Parent is null, because the resulting NullReferenceException is
                // caught.
                try
                {
                    return Parent.Revision;
                }
                catch (NullReferenceException)
                {
                    return -1;
                }
            }
        }

        public IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Spectrum data entity
        /// </summary>
        public ISpectrumDataEntity SpectrumDataEntity { get; set; }

        /// <summary>
        /// Defines whether to disable the processing for this entity.
        /// </summary>
        [DefaultValue(false)]
        public bool IsDisabled { get; set; }

        public int UserId { get; set; }

        public CmSpectrumDataEntityEntry()
        {
            Id = Guid.NewGuid();
        }

        #region IEquatable<CmSpectrumDataEntityEntry>

        public bool Equals(CmSpectrumDataEntityEntry other)
        {
            // Entries are equal when both have no spectrum, or when their spectra have equal Keys.
            // A null argument is never equal.
            return other != null && (SpectrumDataEntity == null
                ? other.SpectrumDataEntity == null
                : other.SpectrumDataEntity != null && SpectrumDataEntity.Key.Equals(other.SpectrumDataEntity.Key));
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as CmSpectrumDataEntityEntry);
        }

        public override int GetHashCode()
        {
            // The hash is the spectrum's Id when the spectrum implements
            // IIdentifiableDefinedObject, and 0 otherwise, including when no spectrum is set.
            var item = SpectrumDataEntity as IIdentifiableDefinedObject;
            return item == null ? 0 : item.Id.GetHashCode();
        }

        #endregion
        
        /// <summary>Creates a new object that is a copy of the current instance.</summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public object Clone()
        {
            // The constructor gives the clone a new Id. The spectrum reference is shared with the
            // original, not copied.
            return new CmSpectrumDataEntityEntry()
            {
                UserId = UserId,
                IsDisabled = IsDisabled,
                SpectrumDataEntity = SpectrumDataEntity
            };
        }

        public bool RemoveReference(ConfigurationNode objToRemove)
        {
            // Uses object.Equals, so a match follows the spectrum's own Equals. The method returns
            // true only when the reference was cleared.
            if (Equals(SpectrumDataEntity, objToRemove))
            {
                SpectrumDataEntity = null;
                return true;
            }
            return false;
        }
    }
}
