using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Configuration.Utils;
using System;

namespace ch.AlraBex.Lantaria.DataRepository
{
	/// <summary>
	/// Defines the way to access to data stored in the <see cref="IDataRepository"/>.
	/// </summary>
	public interface IDataAccess
	{
		/// <summary>
		/// Gets a value indicating whether this <see cref="IDataAccess"/> can be used to read data.
		/// </summary>
		/// <remarks>
		/// Returns true to indicate that the <see cref="IDataAccess.GetReader"/> can be used, false otherwise.
		/// </remarks>
		bool SupportsRead { get; }

		/// <summary>
		/// Gets a value indicating whether this <see cref="IDataAccess"/> can be used to write data.
		/// </summary>
		/// <remarks>
		/// Returns true to indicate that the <see cref="IDataAccess.GetWriter"/> can be used, false otherwise.
		/// </remarks>
		bool SupportsWrite { get; }

		/// <summary>
		/// Gets the data reader.
        /// </summary>
        /// <remarks>
        /// Returns the <see cref="ILantariaDataReader"/> instance that can be used to read data.
        /// <para>
        /// Throws <see cref="NotSupportedException"/> if the specific DataRepository doesn't support reading of data.
        /// </para>
        /// </remarks>
        /// <param name="filter">The data filter.</param>
        ILantariaDataReader GetReader(DataFilter filter, bool headerOnly, bool callingThreadAlreadyHoldLock = false);

		/// <summary>
		/// The number of measured point write post <paramref name="filter">filter</paramref>
		/// </summary>
		long GetDataCount(DataFilter filter, bool callingThreadAlreadyHoldLock = false);


		/// <summary>
		/// Gets the data writer.
		/// </summary>
		/// <remarks>
		/// Returns the <see cref="IDataWriter"/> instance that can be used to write data
		/// <para>
		/// Throws <see cref="NotSupportedException"/> if the specific <see cref="IDataRepository"/> doesn't support writing of data.
		/// </para>
		/// </remarks>
		IDataWriter GetWriter(bool callingThreadAlreadyHoldLock = false);
	}
}
