using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Common
{
    /// <summary>
    /// A class that defines a lock identifier for data
    /// </summary>
    public class DataLockIdentifier : LockIdentifier<Guid>
    {
        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="identifier">An identifier</param>
        public DataLockIdentifier(Guid identifier)
            : base(new Guid("67842DE0-5612-11DF-B716-3D2655D89593"), identifier)
        {
        }
    }
}
