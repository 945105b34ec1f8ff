/*
 * Identifies a fixed-limits alarm limit by its alarm's Guid, its revision and its limit index,
 * with value equality over all three fields.
 */
using System;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    class DmsXtranFixedLimitsAlarmLimitKey : IEquatable<DmsXtranFixedLimitsAlarmLimitKey>
    {
        #region Private Member Variables

        readonly Guid _id;
        readonly int _revision;
        readonly byte _alarmIndex;
        #endregion

        #region Public Properties

        public Guid Id => _id;

        public int Revision => _revision;

        public byte AlarmIndex => _alarmIndex;
        #endregion

        #region Constructors for Serialization and Persistence

        /// <summary>
        /// Leaves all three fields at their default values.
        /// </summary>
        public DmsXtranFixedLimitsAlarmLimitKey()
        {
        }

        public DmsXtranFixedLimitsAlarmLimitKey(Guid id, int revision, byte alarmIndex)
        {
            _id = id;
            _revision = revision;
            _alarmIndex = alarmIndex;
        }
        #endregion

        #region IEquatable<DmsXtranFixedLimitsAlarmLimitKey> implementation

        public bool Equals(DmsXtranFixedLimitsAlarmLimitKey other)
        {
            // The property pattern rejects null before any field is compared, and all three fields
            // must match.
            return other is {Id: var otherId, Revision: var otherRev, AlarmIndex: var otherIndex} &&
                   Id == otherId && Revision == otherRev && AlarmIndex == otherIndex;

        }
        #endregion

        #region Object Overrides

        /// <summary>
        /// Casting any object that is not a key throws InvalidCastException, which is mapped to
        /// false. A null argument casts to null and gives false from the typed Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            try
            {
                return Equals((DmsXtranFixedLimitsAlarmLimitKey)obj);
            }
            catch (InvalidCastException)
            {
                return false;
            }
        }

        public override int GetHashCode()
        {
            // XOR of the three field hashes, so equal keys give equal hashes, though different
            // keys can collide.
            return Id.GetHashCode() ^ Revision.GetHashCode() ^ AlarmIndex.GetHashCode();
        }
        #endregion
    }
}
