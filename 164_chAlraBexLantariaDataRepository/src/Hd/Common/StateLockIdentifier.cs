using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Common
{
    /// <summary>
    /// A class that identifies a lock on state
    /// </summary>
    public class StateLockIdentifier : LockIdentifier<Guid>
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="identifier">An identifier</param>
        private StateLockIdentifier(Guid identifier) : base(new Guid("FEBE2F46-0C63-4B8F-8B6A-E8FD979E4475"), identifier)
        {
        }

        #endregion

        /// <summary>
        /// Gets the singleton instance of this class describing the machine states
        /// </summary>
        public static StateLockIdentifier MachineStateIdentifier { get; } = new StateLockIdentifier(new Guid("aaf3f499-c62b-4732-9279-9943517c6a9b"));

        /// <summary>
        /// Gets the singleton instance of this class describing the alarm states
        /// </summary>
        public static StateLockIdentifier AlarmIdentifier { get; } = new StateLockIdentifier(new Guid("279c8dbd-4a26-4369-b83e-03a0f8ac5b73"));

        /// <summary>
        /// Gets the singleton instance of this class describing the other states
        /// </summary>
        public static StateLockIdentifier OtherIdentifier { get; } = new StateLockIdentifier(new Guid("0DA21576-EE4F-428A-93D8-9A813035FF8A"));
    }
}
