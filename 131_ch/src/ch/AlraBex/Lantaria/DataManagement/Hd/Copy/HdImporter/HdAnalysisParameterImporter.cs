/*
 * Writes analysis parameter packages into the HD repository through one writer obtained at
 * construction, and keeps a running count of imported items.
 */
using System;

using ch.AlraBex.Lantaria.DataManagement.Hd.Copy.TransferablePackage;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.Common;

namespace ch.AlraBex.Lantaria.DataManagement.Hd.Copy.HdImporter
{
    public class HdAnalysisParameterImporter : IHdImporter, IDisposable
    {
        private readonly IAnalysisParametersWriter m_writer;
        /// <summary>
        /// Sum of item counts over every package imported by this instance, regardless of content
        /// identifier.
        /// </summary>
        private int m_totalCount;

        public HdAnalysisParameterImporter(IHdDataRepository hdRepository)
        {
            if (hdRepository == null)
            {
                throw new ArgumentNullException(nameof(hdRepository));
            }

            m_writer = hdRepository.AnalysisParametersAccess.GetWriter();
        }

        public bool CanImport(HdTransferablePackage transferablePackage)
        {
            return transferablePackage is HdAnalysisParameterTransferablePackage;
        }

        public void Import(HdTransferablePackage package, out long packageImportedCount, out long totalImportedCount, out bool requireFlagging)
        {
            requireFlagging = false;
            // CanImport and this check test the same type, so a package that passed CanImport
            // never reaches the exception.
            var analysisParameterPackage = package as HdAnalysisParameterTransferablePackage;
            if (analysisParameterPackage == null)
            {
                throw new ArgumentException("package must be a " + nameof(HdAnalysisParameterTransferablePackage), nameof(package));
            }

            foreach (var item in analysisParameterPackage.Items)
            {
                m_writer.Write(item);
            }

            // The count added is the one captured when the package was built, not a count of the
            // items just written; e.g. packages of 3 then 5 items report totals 3 then 8.
            m_totalCount += analysisParameterPackage.PackageContentsCount;
            totalImportedCount = m_totalCount;
            packageImportedCount = analysisParameterPackage.PackageContentsCount;
        }

        public void Dispose()
        {
        }
    }
}
