#region Using Directives

using System;
using ch.AlraBex.Lantaria.DataManagement.Hd.Copy.HdImporter;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess;
using ch.AlraBex.Lantaria.DataRepository.Hdf;

#endregion

namespace ch.AlraBex.Lantaria.DataManagement.Hdf.Copy
{
    /// <summary>
    /// The class takes care of the meas. data import .
    /// The data will be separated into channel data and measurement specific data.
    /// </summary>
    public class HdfDataImporter : HdDataImporter
    {
        #region Fields

        /// <summary>
        /// Obtained once in the constructor and released in Dispose, so this importer owns the
        /// writer.
        /// </summary>
        private readonly IHdfDataWriter m_dataWriter;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the data writer.
        /// </summary>
        protected override IHdDataWriter DataWriter => m_dataWriter;

        /// <summary>
        /// Gets a value indicating whether this copy process is incremental or not.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is incremental copy; otherwise, <c>false</c>.
        /// </value>
        protected override bool IsIncrementalCopy => false;

        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="HdfDataImporter"/> class.
        /// </summary>
        /// <param name="hdfRepository">The HDF repository as destination repository.</param>
        public HdfDataImporter(HdfDataRepository hdfRepository)
        {
            #region Preconditions

            // Checked before the repository is used to obtain the writer.
            if (hdfRepository == null)
            {
                throw new ArgumentNullException(nameof(hdfRepository));
            }
            #endregion

            // The writer is requested with false as its argument; this instance holds it until
            // Dispose.
            m_dataWriter = hdfRepository.DataAccess.GetWriter(false);
        }

        /// <summary>
        /// Peforms application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public override void Dispose()
        {
            // Releases only the writer obtained in the constructor.
            m_dataWriter.Dispose();
        }

        #endregion

    }
}
