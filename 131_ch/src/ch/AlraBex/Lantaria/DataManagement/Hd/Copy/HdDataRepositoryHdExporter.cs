using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataManagement.Hd.Copy.HdExporter;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.DataManagement.Hd.Copy;

/// <summary>
/// Exports a <see cref="IHdDataRepository"/> to a <see cref="HdTransferablePackage"/>
/// </summary>
public class HdDataRepositoryHdExporter : IDataRepositoryExporter<HdTransferablePackage>, IDisposable
{
    /// <summary>
    /// Mutable list used as a queue: ReadAsync drops exporters from the front once they have
    /// nothing left, and Dispose clears it.
    /// </summary>
    private readonly IList<IHdExporter> m_exporters;

    #region Properties

    /// <summary>
    /// Gets the number of <see cref="ch.AlraBex.Lantaria.DataRepository.DataRepositoryContentIdentifier"/> that will be exported
    /// </summary>
    public int DataTypesToExportCount { get; }

    #endregion

    #region Constructors

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="repository"><see cref="IHdDataRepository"/> to export</param>
    /// <param name="dataCopyOptions">The <see cref="CopyDataManagementJobOptions"/> to configure the export</param>
    /// <param name="timeRange">The <see cref="TimeRange"/> subject of the export</param>
    /// <param name="tempFolder">The full path to a folder where this type of exporter can put temporary data</param>
    internal HdDataRepositoryHdExporter(IHdDataRepository repository, CopyDataManagementJobOptions dataCopyOptions, TimeRange timeRange, string tempFolder)
    {
        if (repository == null) throw new ArgumentNullException(nameof(repository));
        if (dataCopyOptions == null) throw new ArgumentNullException(nameof(dataCopyOptions));
        // A null, empty or whitespace-only path is all reported as ArgumentNullException.
        if (string.IsNullOrWhiteSpace(tempFolder)) throw new ArgumentNullException(nameof(tempFolder));

        m_exporters = HdExporterFactory.Instance.GetExporters(repository, dataCopyOptions, timeRange, tempFolder);

        // Summed once here, so the value stays fixed while exporters are later removed.
        DataTypesToExportCount = m_exporters.Sum(e => e.DataTypesToExportCount);
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Exports the next exportable data and returns it as a <see cref="HdTransferablePackage"/>
    /// </summary>
    public async Task<HdTransferablePackage> ReadAsync()
    {
        // Skips every leading exporter that cannot export until one can, or returns null when the
        // list is empty; each call yields at most one package.
        while (true)
        {
            IHdExporter hdExporterToUse = m_exporters.FirstOrDefault();
            if (hdExporterToUse == null)
            {
                return null;
            }
            if (!hdExporterToUse.CanExport())
            {
                // remove exporter for next iteration
                m_exporters.Remove(hdExporterToUse);
                hdExporterToUse.Dispose();
                continue;
            }

            // The exporter stays at the front after a successful export, so the next call asks it
            // again before moving on.
            return await MonitoredTask<HdTransferablePackage>.ExecuteTask(() => hdExporterToUse.Export(),
                                                                          nameof(HdDataRepositoryHdExporter) + nameof(ReadAsync));
        }
    }

    #endregion

    #region IDisposable

    /// <summary>
    /// Disposes only the exporters still in the list; ones already removed by ReadAsync are not
    /// disposed here.
    /// </summary>
    public void Dispose()
    {
        foreach (IHdExporter item in m_exporters)
        {
            item.Dispose();
        }
        m_exporters.Clear();
    }

    #endregion
}
