using System;

namespace ch.AlraBex.Lantaria.DataRepository
{
    /// <summary>
    /// Defines the basic interface to exchange data between
    /// two data repositories.
    /// </summary>
    public interface ICopyInformation
    {
        /// <summary>
        /// Gets the earliest date.
        /// </summary>
        DateTime CopyRangeFrom { get; }


        /// <summary>
        /// Gets the latest date.
        /// </summary>
        DateTime CopyRangeTo { get; }

        /// <summary>
        /// Update the copy range.
        /// </summary>
        void UpdateCopyRange(DateTime copyRangeFrom, DateTime copyRangeTo);
    }
}
