using ch.AlraBex.Lantaria.DataManagement.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hdf;

#nullable enable


namespace ch.AlraBex.Lantaria.DataManagement.Hdf;


/// <summary>
/// Implementation of <see cref="IGeneralInformationCsvTransferablePackageImporter"/> using HDF data repository
/// </summary>
public class HdfGeneralInformationCsvTransferablePackageImporter : GeneralInformationCsvTransferablePackageImporter
{
    /// <summary>
    /// Initializes a new instance of the class <see cref="HdfGeneralInformationCsvTransferablePackageImporter"/>.
    /// </summary>
    /// <param name="dataRepository">The instance of the data repository.</param>
    public HdfGeneralInformationCsvTransferablePackageImporter(HdfDataRepository dataRepository) : base(dataRepository) { }
}
